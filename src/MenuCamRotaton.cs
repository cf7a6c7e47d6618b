/*
 * Orbits the menu camera around the car in vehiclePosition while the static isCanRotate flag is
 * set, easing between mouse-drag rotation and a slow automatic spin. When the flag is cleared it
 * returns the camera to the pose recorded in Start.
 */
using UnityEngine;

public class MenuCamRotaton : MonoBehaviour {

	private float x, y;
	public Camera menuCam;
   public static Transform vehiclePosition = null;

   public Vector3 CamInitialPosition;
   public Quaternion initialRotOfCam;

   public float cameraRotateSpeed = 5f;
   public GameObject Menupage, Garage; 
   void Start()
   {
      CamInitialPosition = transform.position;
      initialRotOfCam = transform.rotation;
   }
   public static bool isCanRotate=false;

   void Update()
   {      
      if (isCanRotate)
      {
         if (Input.GetMouseButton(0))
         {
            x = Mathf.Lerp(x, Mathf.Clamp(Input.GetAxis("Mouse X"), -2f, 2f) * cameraRotateSpeed, Time.deltaTime * 5f);
            menuCam.fieldOfView = Mathf.Clamp(menuCam.fieldOfView, 50, 60);
            menuCam.fieldOfView = Mathf.Lerp(menuCam.fieldOfView, 50, Time.deltaTime);
         }
         else
         {
            // At about 60 fps, 210 times deltaTime is over 1 and Lerp clamps it, so x settles at
            // once on 0.75 degrees per frame with the default speed of 5.
            x = Mathf.Lerp(x, cameraRotateSpeed * 0.15f, Time.deltaTime * 210);
            menuCam.fieldOfView = Mathf.Lerp(menuCam.fieldOfView, 60, Time.deltaTime);
         }
         transform.RotateAround(vehiclePosition.position, Vector3.up, x);
      }
      else
      {
         // Lerp clamps a t of 2 down to 1, so the camera snaps to its start pose in one frame.
         menuCam.transform.position = Vector3.Lerp(menuCam.transform.position, CamInitialPosition, 2f);
         menuCam.transform.rotation = Quaternion.Lerp(menuCam.transform.rotation, initialRotOfCam, 2f);
         menuCam.fieldOfView = Mathf.Clamp(menuCam.fieldOfView, 50, 60);
         menuCam.fieldOfView = Mathf.Lerp(menuCam.fieldOfView, 50, Time.deltaTime);

      }
   }
}
