using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// Builds the scenes the scripts expect, as the Unity editor would: makes the objects, sets their
/// fields and wires their events. Sprites are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Puts a battle scene for each game mode, named after it, and the outro in the build.
    /// </summary>
    public static void Register()
    {
        foreach (GameMode mode in Enum.GetValues<GameMode>())
        {
            Engine.scenes[mode.ToString()] = () => Battle(mode);
        }
        Engine.scenes["outro"] = Outro;
    }

    /// <summary>
    /// The scorpion on the left faces the spider on the right; both face +y of their pivot.
    /// </summary>
    public static void Battle(GameMode mode)
    {
        GameObject game = Make("Game", null, 0, 0, 0);
        game.AddComponent<TurnManager>().gameMode = mode;
        CGlobalStats stats = game.AddComponent<CGlobalStats>();
        CControls controls = game.AddComponent<CControls>();

        (GameObject body, Spinner spinner, FadePlayerOut fader, Transform spawn) scorpion = Character("Scorpion", -1, stats, Source.spider, 1);
        ScorpionAttack sting = scorpion.body.AddComponent<ScorpionAttack>();
        sting.spinner = scorpion.spinner;
        sting.fader = scorpion.fader;
        sting.spawnPoint = scorpion.spawn;
        sting.reloadTime = 1;
        sting.stingPoint = new Vector2(0, 2);
        for (int i = 0; i < 4; i++)
        {
            sting.sprites.Add(new Sprite { name = "sting" + i });
        }
        GameObject stinger = Make("Stinger", scorpion.body.transform, 0, 0, 0);
        sting.realStingRend = Paint(stinger);
        sting.realStingRend.enabled = false;
        sting.dullStingRend = Paint(Make("DullSting", scorpion.body.transform, 0, 0.6f, 0));
        Collider2D stingerCollider = stinger.AddComponent<Collider2D>();
        stingerCollider.enabled = false;
        stinger.AddComponent<Hitable>();
        Hitter stingHitter = stinger.AddComponent<Hitter>();
        stingHitter.source = Source.scorpion;
        stingHitter.attackType = AttackType.melee;
        sting.cols.Add(stingerCollider);
        sting.cols.Add(scorpion.body.GetComponent<Collider2D>());
        sting.allCols.AddRange(sting.cols);
        sting.webFab = Prefab("WebTrap", 2);
        scorpion.body.GetComponent<CMovement>().sattacK = sting;
        Hitable scorpionHitable = scorpion.body.GetComponent<Hitable>();
        scorpionHitable.OnDeath.AddListener(sting.OnDeath);
        scorpionHitable.OnWeb = new UnityEvent();
        scorpionHitable.OnWeb.AddListener(sting.TakeWebHit);

        (GameObject body, Spinner spinner, FadePlayerOut fader, Transform spawn) spider = Character("Spider", 1, stats, Source.scorpion, 2);
        SpiderAttack web = spider.body.AddComponent<SpiderAttack>();
        web.spinner = spider.spinner;
        web.fader = spider.fader;
        web.spawnPoint = spider.spawn;
        web.reloadTime = 1;
        web.allCols.Add(spider.body.GetComponent<Collider2D>());
        web.webFab = Prefab("WebShot", 0.5f);
        Collider2D shotCollider = web.webFab.AddComponent<Collider2D>();
        shotCollider.isTrigger = true;
        shotCollider.offset = new Vector2(0, 3);
        shotCollider.radius = 1.5f;
        web.webFab.AddComponent<Hitable>();
        Hitter shotHitter = web.webFab.AddComponent<Hitter>();
        shotHitter.source = Source.spider;
        shotHitter.attackType = AttackType.web;
        spider.body.GetComponent<Hitable>().OnDeath.AddListener(web.OnDeath);

        controls.AMovement = scorpion.body.GetComponent<CMovement>();
        controls.BMovement = spider.body.GetComponent<CMovement>();
        controls.AAttack = sting;
        controls.BAttack = web;
        controls.scorpMove = Winner("ScorpionWins", -2);
        controls.spideMove = Winner("SpiderWins", 2);

        GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
        MobileInputs mobile = canvas.AddComponent<MobileInputs>();
        mobile.raycaster = canvas.AddComponent<GraphicRaycaster>();
        mobile.eventSystem = new GameObject("EventSystem").AddComponent<EventSystem>();
        RectTransform panel = Ui("MobilePanel", canvas.transform, 0, 0, 0);
        mobile.mobilePanel = panel.gameObject;
        mobile.scropMoveIcon = Ui("ScorpionMoveIcon", Ui("ScorpionMove", panel, 150, 150, 200), 0, 0, 60);
        mobile.spidMoveIcon = Ui("SpiderMoveIcon", Ui("SpiderMove", panel, 650, 150, 200), 0, 0, 60);
        mobile.pointA = Ui("PointA", canvas.transform, 0, 0, 0);
        mobile.pointB = Ui("PointB", canvas.transform, 100, 0, 0);

        Make("LoadScene", null, 0, 0, 0).AddComponent<LoadScene>();
        Make("Music", null, 0, 0, 0).AddComponent<DontDestroyOnLoadS>();
        GameObject cloud = Make("Cloud", null, 0, 0, 0);
        Paint(cloud);
        cloud.AddComponent<Cloudefe>().speeds = new Vector2(0.5f, 1);
        Paint(Make("Shockwave", null, 0, 0, 0)).gameObject.AddComponent<ShockwaveEfe>();
        GameObject spinny = Make("Spinny", null, 0, 0, 0);
        Paint(spinny);
        spinny.AddComponent<Spinnyefe>().speeds = new Vector2(10, 30);
        Paint(Make("Rotater", null, 0, 3, 0)).gameObject.AddComponent<Rotater>();
    }

    /// <summary>
    /// The outro's BulkInvoker shows the TheEnd object.
    /// </summary>
    public static void Outro()
    {
        GameObject end = Make("TheEnd", null, 0, 0, 0);
        Paint(end);
        end.SetActive(false);
        GameObject outro = Make("Outro", null, 0, 0, 0);
        BulkInvoker invoker = outro.AddComponent<BulkInvoker>();
        invoker.events.Add(new UnityEvent());
        invoker.events[0].AddListener(() => end.SetActive(true));
        outro.AddComponent<Outro>().inv = invoker;
        Make("LoadScene", null, 0, 0, 0).AddComponent<LoadScene>();
    }

    /// <summary>
    /// side is -1 for the left, 1 for the right. The pivot is authored 1.5 from the centre, where
    /// survival keeps it; the other modes start 3.5 from it. The pivot carries a body carrying CMovement, MovementAnimation with two
    /// legs, a collider, a Hitable that takes the foe's hits in versus and deflects them in
    /// survival, a disabled fader, a reload spinner and a spawn point.
    /// </summary>
    private static (GameObject body, Spinner spinner, FadePlayerOut fader, Transform spawn) Character(string name, float side, CGlobalStats stats, Source foe, int playerId)
    {
        Transform pivot = Make(name + "Pivot", null, 1.5f * side, 0, 90 * side).transform;
        GameObject body = Make(name + "Body", pivot, 0, 0, 0);
        FadePlayerOut fader = body.AddComponent<FadePlayerOut>();
        fader.enabled = false;
        fader.rend.Add(Paint(body));
        body.AddComponent<Collider2D>().radius = 1;
        CMovement movement = body.AddComponent<CMovement>();
        movement.c = stats;
        movement.body = body.transform;
        movement.pivot = pivot;
        movement.hDir = -side;
        movement.hStartPos = movement.lStartPos = new Vector2(3.5f * side, 0);
        movement.hStartRot = movement.lStartRot = movement.ringRotation = 90 * side;
        movement.ringPosition = -3.5f;
        movement.hLimitMin = movement.lLimitMin = new Vector2(-5, -3);
        movement.hLimitMax = movement.lLimitMax = new Vector2(5, 3);
        MovementAnimation animation = body.AddComponent<MovementAnimation>();
        for (int i = 0; i < 2; i++)
        {
            GameObject leg = Make(name + "Leg" + i, body.transform, i - 0.5f, 0, 0);
            fader.rend.Add(Paint(leg));
            animation.trans.Add(leg.transform);
            animation.angles.Add(30 - 60 * i);
        }
        Hitable hitable = body.AddComponent<Hitable>();
        hitable.playerId = playerId;
        hitable.takeHit.Add(foe);
        hitable.deflectHitCoop.Add(foe);
        hitable.OnDeath = new UnityEvent();
        GameObject reload = Make(name + "Reload", body.transform, 0, 1.5f, 0);
        Paint(reload);
        return (body, reload.AddComponent<Spinner>(), fader, Make(name + "SpawnPoint", body.transform, 0, 0.5f, 0).transform);
    }

    /// <summary>
    /// An inactive object to instantiate, with a WebTrap that removes each copy after duration.
    /// </summary>
    private static GameObject Prefab(string name, float duration)
    {
        GameObject prefab = Make(name, null, 0, 0, 0);
        Paint(prefab);
        prefab.AddComponent<WebTrap>().duration = duration;
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>
    /// A winner image below the screen that MoveFromTO slides up once CControls enables it.
    /// </summary>
    private static MoveFromTO Winner(string name, float x)
    {
        GameObject image = Make(name, null, x, -8, 0);
        Paint(image);
        MoveFromTO move = image.AddComponent<MoveFromTO>();
        move.start = new Vector2(x, -8);
        move.end = new Vector2(x, 0);
        move.enabled = false;
        return move;
    }

    private static GameObject Make(string name, Transform parent, float x, float y, float angle)
    {
        GameObject made = new GameObject(name);
        made.transform.parent = parent;
        made.transform.localPosition = new Vector3(x, y, 0);
        made.transform.localEulerAngles = new Vector3(0, 0, angle);
        return made;
    }

    /// <summary>
    /// A UI object of size × size screen pixels.
    /// </summary>
    private static RectTransform Ui(string name, Transform parent, float x, float y, float size)
    {
        RectTransform rect = (RectTransform)new GameObject(name, typeof(RectTransform)).transform;
        rect.parent = parent;
        rect.localPosition = new Vector3(x, y, 0);
        rect.size = new Vector2(size, size);
        return rect;
    }

    /// <summary>
    /// A renderer with a blank placeholder sprite named after the object.
    /// </summary>
    private static SpriteRenderer Paint(GameObject target)
    {
        SpriteRenderer renderer = target.AddComponent<SpriteRenderer>();
        renderer.sprite = new Sprite { name = target.name };
        return renderer;
    }
}
