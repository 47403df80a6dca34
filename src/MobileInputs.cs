/*
 * Turns touches into movement and attack calls. Each frame it raycasts every touch against the UI.
 * When a hit object is named ScorpionMove or SpiderMove, the touch's offset from that object's
 * centre acts as a joystick: the normalized x drives Move and the normalized y drives Rotate on
 * the matching movement from CControls, scaled by distance over a reference length. The thumb icon
 * follows the touch and snaps back on the next frame unless it is touched again. Attack buttons
 * forward to CControls, which applies the battle gate, while the stick calls the movement
 * directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class MobileInputs : MonoBehaviour
{
    public GraphicRaycaster raycaster;
    PointerEventData pointerEventData;
    public EventSystem eventSystem;
    public GameObject mobilePanel;

    public RectTransform scropMoveIcon = new RectTransform();
    public RectTransform spidMoveIcon = new RectTransform();
    /// <summary>
    /// The points where directions are calculated as relative
    /// </summary>
    public RectTransform pointA = new RectTransform();
    public RectTransform pointB = new RectTransform();
    /// <summary>
    /// The panels that register input.
    /// </summary>
    public RectTransform scorpPanel = new RectTransform();
    public RectTransform spidPanel = new RectTransform();

    /// <summary>
    /// The distance between pointA and pointB, measured once in Start; a touch that far from a
    /// pad's centre gives a power of 1.
    /// </summary>
    private float HardDistance;
    void Start ()
    {
        HardDistance = Vector2.Distance(pointA.position, pointB.position);
	}

    private bool aMoved = false, bMoved = false;
	void Update ()
    {
        // Resetting at the start of the frame, and setting the flag again below, keeps the icon
        // under a held finger and sends it home once the finger lifts.
        if(aMoved)
        {
            scropMoveIcon.localPosition = Vector3.zero;
            aMoved = false;
        }
        if (bMoved)
        {
            spidMoveIcon.localPosition = Vector3.zero;
            bMoved = false;
        }
		foreach(Touch touch in Input.touches)
        {
            Vector2 inputPosition = touch.position;
            pointerEventData = new PointerEventData(eventSystem);
            pointerEventData.position = inputPosition;

            List<RaycastResult> results = new List<RaycastResult>();

            this.raycaster.Raycast(pointerEventData, results);

            for (int i = 0; i < results.Count; i++)
            {
                if (results[i].gameObject.name == "ScorpionMove")
                {
                    //ScorpMovement
                    RectTransform rec = results[i].gameObject.GetComponent<RectTransform>();
                    Vector2 dif = new Vector2(inputPosition.x - rec.position.x, inputPosition.y - rec.position.y);
                    dif.Normalize();
                    // Power is not clamped: a touch at twice the reference length gives 2, so
                    // speed grows with distance.
                    float power = Vector2.Distance(inputPosition, rec.position) / HardDistance;
                    scropMoveIcon.position = results[i].screenPosition;
                    // A touch straight right of centre, at the reference length, calls Move with
                    // deltaTime and Rotate with zero.
                    CControls.instance.AMovement.Move(dif.x * Time.deltaTime * power);
                    // y is negated, so dragging above the centre passes a negative amount, the
                    // same sign the Left arrow gives.
                    CControls.instance.AMovement.Rotate(dif.y * Time.deltaTime * -power);
                    aMoved = true;
                }
                else if(results[i].gameObject.name == "SpiderMove")
                {
                    //SpiderMovement
                    RectTransform rec = results[i].gameObject.GetComponent<RectTransform>();
                    Vector2 dif = new Vector2(inputPosition.x - rec.position.x, inputPosition.y - rec.position.y);
                    dif.Normalize();
                    float power = Vector2.Distance(inputPosition, rec.position) / HardDistance;
                    spidMoveIcon.position = results[i].screenPosition;
                    CControls.instance.BMovement.Move(dif.x * Time.deltaTime * power);
                    CControls.instance.BMovement.Rotate(dif.y * Time.deltaTime * -power);
                    bMoved = true;
                }
            }
        }
	}
    public void SpiderAttack()
    {
        CControls.instance.SpiderAttack();
    }
    public void ScorpionAttack()
    {
        CControls.instance.ScorpionAttack();
    }
    /// <summary>
    /// Shows or hides the panel that holds the touch controls.
    /// </summary>
    public void EnableMobileInput(bool active)
    {
        mobilePanel.SetActive(active);
    }
}
