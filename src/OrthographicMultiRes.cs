using UnityEngine; 

[RequireComponent(typeof(Camera))]
public class OrthographicMultiRes : MonoBehaviour {
    Camera camera;
    float size;
    float ratio;
    float screenHeight;

    //You set this to your desired default screen width
    public float screenWidth = 600;
           
    void Awake() {
         camera = GetComponent<Camera>();
         // Height over width, so a portrait 1080x1920 screen gives 1.777 and a 600 width gives
         // height 1066.7.
         ratio = (float)Screen.height / Screen.width;
         screenHeight = screenWidth * ratio;
         //Set the camera size based on the screen realestate
         size = screenHeight / 20.0f;
         camera.orthographicSize = size;
    }
           
    void Update() {
	camera = GetComponent<Camera>();      
         // Recomputed every frame so rotation or window resizing keeps the same world width.
         ratio = (float)Screen.height / Screen.width;
         screenHeight = screenWidth * ratio;
         size = screenHeight / 20.0f;
         camera.orthographicSize = size;
    }
}
