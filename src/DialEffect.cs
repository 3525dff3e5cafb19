/*
 * Spins this transform about Z. SetDialAngle adds the requested angle plus a number of full turns
 * to a remaining-angle budget. Update rotates by speed times frame time, slows linearly over the
 * last cutSpeedAngle degrees down to minSpeed, and fires the callback once the budget is used up.
 */
using UnityEngine;

public class DialEffect : MonoBehaviour 
{
    public int beforeTimeRotateCircle = 3;      //Before rotate circle

    public float minSpeed = 15;
    public float maxSpeed = 600;

    public float cutSpeedAngle = 800;


    public float TestAngle = 120;



    Transform rotateTf;
    float remainAngle = 0;
    float currentAngle = 0;
    float rotateSpeed = 50;

    System.Action callback;

    public static DialEffect GetDialEffect(GameObject obj)
    {
        DialEffect temp = obj.GetComponent<DialEffect>();
        if(temp == null)
            temp = obj.AddComponent<DialEffect>();

        return temp;
    }
    void Start()
    {
        rotateTf = transform;
        // A dial that starts with nothing to rotate drops any callback.
        if (remainAngle <= 0)
            callback = null;
    }

    /// <summary>
    /// Returns the dial to angle 0 at full speed and drops the callback; remainAngle is left as it
    /// is.
    /// </summary>
    public void Reset()
    {
        if (rotateTf == null)
            rotateTf = transform;
        SetCurrentAngle(0);
        rotateSpeed = maxSpeed;
        callback = null;
    }


    void SetCurrentAngle(float current)
    {
        currentAngle = current;
        rotateTf.localRotation = Quaternion.Euler(0, 0, currentAngle);
    }


    public void SetDialAngle(float angle,System.Action action)
    {
        callback = action;

        // Example: angle 120 with 3 extra turns adds 1200 degrees to remainAngle.
        angle += 360 * beforeTimeRotateCircle;
        remainAngle += angle;   
    }

    void Update()
    {
        if (rotateTf != null)
        {
            if (remainAngle > 0)
            {
                float temp = Time.deltaTime * rotateSpeed;

                // currentAngle decreases, so the dial turns in the negative Z direction.
                SetCurrentAngle(currentAngle - temp);

                remainAngle -= temp;

                

                if (remainAngle < cutSpeedAngle)
                {
                    // With maxSpeed 600 and cutSpeedAngle 800, 400 degrees left gives 300 degrees
                    // per second; the floor is minSpeed, 15 by default.
                    rotateSpeed = (remainAngle * maxSpeed) / cutSpeedAngle;
                    rotateSpeed = Mathf.Max(rotateSpeed, minSpeed);
                }

             

                if (remainAngle <= 0 && callback != null)
                {
                    callback();
                    callback = null;
                }
            }   
        }    
    }


}
