/*
 * Turns the roulette wheel in step with how far the lever button has been dragged. Each frame it
 * also points the roulette head and keeps its x angle at zero.
 */
using UnityEngine;

public class RouletteRotation : MonoBehaviour {

    /// <summary>
    /// The upper limit keeps float's default of 0, so the wheel's span is 45 degrees.
    /// </summary>
    private static float ROTATION_LOWER_LIMIT = 45f, ROTATION_UPPER_LIMIT;

    private float TRAVEL_DIST;
    public Transform leverButton;
    public GameObject rouletteHead;

    void Start()
    {
        TRAVEL_DIST = Mathf.Abs(RouletteLeverButton.BUTTON_FINAL_Y - RouletteLeverButton.BUTTON_INITIAL_Y);
    }

    void Update()
    {
        transform.localEulerAngles = calculateRotation();
        rouletteHead.transform.localEulerAngles = calculateLookAtTarget();
    }

    Vector3 calculateRotation()
    {
        // TRAVEL_DIST is 120, so a button at y 0 gives percentage 0.5 and a rotation of 22.5
        // degrees. The clamp keeps the y angle within ±80.
        float percentage = Mathf.Abs(leverButton.localPosition.y - RouletteLeverButton.BUTTON_INITIAL_Y) / TRAVEL_DIST;
        float rotation = Mathf.Abs(ROTATION_UPPER_LIMIT - ROTATION_LOWER_LIMIT) * percentage;        
        Vector3 result = transform.localEulerAngles;
        result.y =  Mathf.Clamp(rotation, -80, 80);
        return result;
    }

    Vector3 calculateLookAtTarget()
    {
        Vector3 result = rouletteHead.transform.position;
        result.x = result.x - 1;
        // Aims the head at a point one unit along world -x, with world down as up, then keeps only
        // its y and z angles.
        rouletteHead.transform.LookAt(result, Vector3.down);
        result = rouletteHead.transform.localEulerAngles;
        result.x = 0;
        return result;
    }
}
