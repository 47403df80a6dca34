using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
/// <summary>
/// Does Unity's part for the scripts: loads a scene, runs frames from typed lines and prints what
/// the scene shows.
/// </summary>
public static class Player
{
    /// <summary>
    /// Loads the scene and runs its first frame, of no time and no input.
    /// </summary>
    public static void Start(string scene)
    {
        Application.isPlaying = true;
        Scenes.Register();
        SceneManager.LoadScene(scene);
        Engine.Frame(0, new KeyCode[0], new Vector2[0]);
    }

    /// <summary>
    /// Runs one line: "N KEY... [touch X,Y]..." holds those keys and screen touches for N frames
    /// of 1/60 s; ScorpionAttack, SpiderAttack, EnableMobileInput true|false, LoadNewScene NAME
    /// and Quit press that UI button. Returns the scene, or what in the line is not known.
    /// </summary>
    public static string Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string last = words.LastOrDefault() ?? "";
        if (words.Length > 0 && int.TryParse(words[0], out int frames))
        {
            List<KeyCode> keys = new List<KeyCode>();
            List<Vector2> touches = new List<Vector2>();
            for (int i = 1; i < words.Length; i++)
            {
                string[] point = words[i] == "touch" && i + 1 < words.Length ? words[++i].Split(',') : null;
                if (point != null && point.Length == 2 && float.TryParse(point[0], out float x) && float.TryParse(point[1], out float y))
                {
                    touches.Add(new Vector2(x, y));
                }
                else if (point == null && Enum.TryParse(words[i], out KeyCode key) && Enum.IsDefined(key))
                {
                    keys.Add(key);
                }
                else
                {
                    return "unknown: " + words[i] + "\n";
                }
            }
            for (int i = 0; i < frames; i++)
            {
                Engine.Frame(1 / 60f, keys, touches);
            }
            return Show();
        }
        MobileInputs mobile = Find<MobileInputs>();
        LoadScene loader = Find<LoadScene>();
        if (mobile != null && words.Length == 1 && words[0] == "ScorpionAttack")
        {
            mobile.ScorpionAttack();
        }
        else if (mobile != null && words.Length == 1 && words[0] == "SpiderAttack")
        {
            mobile.SpiderAttack();
        }
        else if (mobile != null && words.Length == 2 && words[0] == "EnableMobileInput" && bool.TryParse(last, out bool show))
        {
            mobile.EnableMobileInput(show);
        }
        else if (loader != null && words.Length == 2 && words[0] == "LoadNewScene")
        {
            loader.LoadNewScene(last);
        }
        else if (loader != null && words.Length == 1 && words[0] == "Quit")
        {
            loader.Quit();
        }
        else
        {
            return "unknown: " + line + "\n";
        }
        return Show();
    }

    /// <summary>
    /// The active scene, the round state, and each active object with its position, angle and,
    /// where it has a renderer, its sprite's alpha and name, or hidden.
    /// </summary>
    public static string Show()
    {
        StringBuilder text = new StringBuilder("scene " + Engine.activeScene);
        TurnManager turns = Find<TurnManager>();
        text.Append(turns == null ? "\n" : ", round " + turns.RoundState + "\n");
        foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy))
        {
            SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
            text.AppendFormat("  {0} ({1:0.00}, {2:0.00}) {3:0.0}", o.name, o.transform.position.x, o.transform.position.y, o.transform.eulerAngles.z);
            text.Append(renderer == null ? "" : renderer.enabled ? string.Format(" a={0:0.00} {1}", renderer.color.a, renderer.sprite.name) : " hidden");
            text.Append("\n");
        }
        return text.ToString();
    }

    /// <summary>
    /// The first component of type T on an active object, or null.
    /// </summary>
    public static T Find<T>() where T : Component
    {
        return Engine.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }
}
