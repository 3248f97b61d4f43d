using UnityEngine;

[AddComponentMenu("BoneCracker Games/Realistic Car Controller/Camera/Orbit")]//Name of script on unity component menu.
public class AnotherCamera : MonoBehaviour
{
    public Transform target;//Drag your player to target transform in the inspector...
    /// <summary>
    /// Accumulated yaw and pitch in degrees; both start at zero, so the first drag orbits from a
    /// level, forward-facing angle.
    /// </summary>
    float x = 0.0f;//Input variable...
    float y = 0.0f;//Input variable...
    public float distance = 10.0f;//Distance between camera and player...
    public float xSpeed = 250.0f;//Input sensitivity left and right...
    public float ySpeed = 120.0f;//Input sensitivity up and down...
    public float yMinLimit = -20f;//Lowest vertical angle...
    public float yMaxLimit = 80f;//Highest vertical angle...
    // Use this for initialization
    void Start()
    {
     
    }
    void Update()
    {

        // If the target is missing or inactive, it is replaced with the active object tagged "Player",
        // once there is one.
        if (target && target.gameObject.activeInHierarchy == true)
        {

            if (Input.touchCount > 0)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Moved)
                {
                    Vector2 touchDeltaPosition = Input.GetTouch(0).deltaPosition;

                    // The 0.02 factor scales pixel motion to degrees; a 10 pixel drag at xSpeed
                    // 250 turns 50 degrees.
                    x += touchDeltaPosition.x * xSpeed * 0.02f;
                    y -= touchDeltaPosition.y * ySpeed * 0.02f;
                    y = ClampAngle(y, yMinLimit, yMaxLimit);//Calculating up and down axis constraints...

                    Quaternion rotation = Quaternion.Euler(y, x, 0);//Calculating direction on both left and right and up and down axis...


                    // Places the camera distance units behind the target along the new rotation,
                    // so it always looks at the target.
                    Vector3 position = rotation * new Vector3(0, 0, -distance) + target.position;
                    transform.rotation = rotation;
                    transform.position = position;
                }



            }
        }
        else if (!target || target.gameObject.activeInHierarchy == false)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");
            if (player)
                target = player.transform;
        }

    }


    static float ClampAngle(float angle, float min, float max)
    {// Clamp the angles up and down...
   // Wraps angles past one full turn before clamping; with the default -20..80 limits the clamp
   // decides the final value.
   if (angle < -360F)
            angle += 360F;
        if(angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }
}
