/*
 * Turns touch drags into a smoothed look rotation for this object. Touch events from
 * GSFPSTouchesHandler, subscribed in Start and removed in OnDestroy, add to yaw in rotationX and
 * pitch in rotationY. Each frame, Update clamps both to the current level's limits and slerps the
 * transform toward that rotation. Start calls setStartAngleRotation before setConstraints because
 * the limits are offsets from the orientation that call sets. Both methods index their arrays by
 * AnimalsConstants.currentLevelNumber - 1, so each array needs an entry for every level.
 */
using UnityEngine;
using System;
public class SmoothMouseLook : MonoBehaviour
{
    private GameObject playerObj;
     public Vector2[] StartAngleRotations;
    [Serializable]
    public  class Constraint
    {
        /// <summary>
        /// Degree offsets added to the level's starting yaw (X) and pitch (Y), not absolute angles.
        /// </summary>
        public int minX, maxX, minY, maxY;
    }

    [SerializeField]
    public  Constraint[] constraint;

    public float sensitivity = 1f;
    [HideInInspector]
    public float sensitivityAmt = 4f;
    private float minimumX = -360F;
    private float maximumX = 360F;

    private float minimumY = -85F;
    private float maximumY = 85F;
    public float smoothSpeed = 0.35F;
    public float rotationX;
    public float rotationY;
    [HideInInspector]
    public float inputY;
    private Quaternion originalRotation;
    private Transform myTransform;
    [HideInInspector]
    public float recoilX;
    [HideInInspector]
    public float recoilY;
    public Transform PlayerPosition;
    public float oldMinimumX,oldMaximumX, oldMinimumY, oldMaximumY;

    public bool enableConstraints = true;

    private bool isTouchMoved = false;
    private Vector2 lastTouch;
    void OnDestroy()
    {
        GSFPSTouchesHandler.onTouchBeginEvent -= touchBegin;
        GSFPSTouchesHandler.onTouchMovEvent -= touchmove;
        GSFPSTouchesHandler.onTouchEndEvent -= touchend;
    }
    void Start()
    {
		Debug.Log ("test...");
        GSFPSTouchesHandler.onTouchBeginEvent += touchBegin;
        GSFPSTouchesHandler.onTouchMovEvent += touchmove;
        GSFPSTouchesHandler.onTouchEndEvent += touchend;
        myTransform = transform;
		playerObj =Camera.main.transform.GetComponent<CameraKick>().playerObj;
        if (GetComponent<Rigidbody>())
        {
            GetComponent<Rigidbody>().freezeRotation = true;
        }
      
        originalRotation = myTransform.localRotation;
        
		Vector3 properEulerAngle = new Vector3 (Camera.main.transform.eulerAngles.x, Camera.main.transform.eulerAngles.y, 0);
		originalRotation.eulerAngles = properEulerAngle;

        // Overwrites the default of 4, so touch speed follows sensitivity from the moment Start
        // runs.
        sensitivityAmt = sensitivity;

        setStartAngleRotation();

        setConstraints();
       
    }

    public void setStartAngleRotation()
    {
        // Each Vector2 holds yaw in x and pitch in y, so the two are swapped into Euler order
        // (pitch, yaw, roll).
        transform.eulerAngles = new Vector3(StartAngleRotations[AnimalsConstants.currentLevelNumber - 1].y, StartAngleRotations[AnimalsConstants.currentLevelNumber - 1].x,0);
        rotationX = transform.rotation.eulerAngles.y;
        rotationY = transform.rotation.eulerAngles.x ;
    }
    public void setConstraints()
    {
       
            if (!enableConstraints)
                return;
            if (constraint != null && constraint.Length > 0)
            {
                // For example, a starting yaw of 90 with minX -45 and maxX 45 allows yaw from 45
                // to 135.
                maximumX = transform.rotation.eulerAngles.y + constraint[AnimalsConstants.currentLevelNumber - 1].maxX;
                minimumX = transform.rotation.eulerAngles.y + constraint[AnimalsConstants.currentLevelNumber - 1].minX;
                maximumY = transform.rotation.eulerAngles.x + constraint[AnimalsConstants.currentLevelNumber - 1].maxY;
                minimumY = transform.rotation.eulerAngles.x + constraint[AnimalsConstants.currentLevelNumber - 1].minY;
            }       

      
    }
    public void ResetRotationAngles(Quaternion rot)
    {
        transform.rotation = rot;
        myTransform = transform;
        originalRotation = myTransform.localRotation;

        Vector3 properEulerAngle = new Vector3 (0, Camera.main.transform.eulerAngles.y, 0);
        originalRotation.eulerAngles = properEulerAngle;
    }
    void Update()
    {
        // A paused game (timeScale 0) skips rotation and frees and shows the cursor instead.
        if (Time.timeScale > 0 && Time.smoothDeltaTime > 0)
        {
            if (enableConstraints)
            {
                rotationX = ClampAngle(rotationX, minimumX, maximumX);
                rotationY = ClampAngle(rotationY, minimumY, maximumY);
             }
            inputY = rotationY;

            Quaternion xQuaternion = Quaternion.AngleAxis(rotationX, Vector3.up);
           

			// Negating both the angle and the axis equals turning rotationY degrees about
			// Vector3.right.
			Quaternion yQuaternion = Quaternion.AngleAxis(-rotationY, -Vector3.right);

			// At 60 fps, smoothDeltaTime * 60 is about 1, so each frame moves about 35% of the way
			// when smoothSpeed is 0.35. Dividing by timeScale keeps the same real-time speed in
			// slow motion.
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, xQuaternion * yQuaternion, smoothSpeed * Time.smoothDeltaTime * 60 / Time.timeScale);

		} else {
			Screen.lockCursor = false;
			Cursor.visible = true;
		}
    }
    
    public static float ClampAngle(float angle, float min, float max)
    {
		// C# % keeps the sign of the dividend, so -370 becomes -10 and 725 becomes 5 before the
		// clamp.
		angle %= 360;
		if ((angle >= -360F) && (angle <= 360F))
		{
			if (angle < -360F)
			{
				angle += 360F;
			}
			if (angle > 360F)
			{
				angle -= 360F;
			}
		}

         return Mathf.Clamp (angle, min, max);
    }

    private void touchBegin(Vector2 touch)
    {
        // Drag deltas are measured from where this touch began, not from the end of the last
        // gesture.
        lastTouch = touch;
    }

    private void touchmove(Vector2 touch)
    {
        isTouchMoved = true;
        // A drag of 10 units to the right with sensitivityAmt 1 adds 10 to yaw. An upward drag
        // lowers rotationY.
        rotationX += (touch.x - lastTouch.x) * sensitivityAmt;
        rotationY -= (touch.y - lastTouch.y) * sensitivityAmt;
        lastTouch = touch;
    }

    private void touchend(Vector2 touch)
    {
        isTouchMoved = false;
    }

   
}
