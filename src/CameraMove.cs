using UnityEngine;

public class CameraMove : MonoBehaviour
{
	public static bool isStop;
	public static bool isGameover;
	public static bool isrun;
	public static float cameraY;

	void Start ()
	{
		// The statics outlive a level load, so each game begins fresh.
		isStop = false;
		isGameover = false;
		isrun = false;
		cameraY = transform.localPosition.y;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!isrun || isStop || isGameover)
			return;
		// Rises with the bird and never goes down.
		if (PlayerBird.birdY > transform.localPosition.y) {
			transform.localPosition = new Vector3 (transform.localPosition.x, PlayerBird.birdY, transform.localPosition.z);
		}
		cameraY = transform.localPosition.y;
		// Half the 720-high screen below the camera, the bird is lost.
		if (cameraY - PlayerBird.birdY > 360) {
			isGameover = true;
			MusicControl.instance.PlayGameover ();
			DataManager.SetBestScore ((int)cameraY);
		}
	}
}
