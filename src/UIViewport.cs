using UnityEngine;

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
    #region Variables

    // The camera to be used to draw the background. The camera's depth, clear flags, field of view and color will be used.
    // If set to null, Camera.main will be used.
    public Camera sourceCamera;

    // Target that will be used to determine the viewport's screen space.
    public Transform topLeft;
    public Transform bottomRight;

    // Full screen size.
    public float fullSize = 1f;

    private Camera mCam;

    #endregion

    #region MonoBehaviors

    void Start()
    {
        mCam = camera;
        // The fallback is resolved once here.
        if (sourceCamera == null) sourceCamera = Camera.main;
    }

    // Only adjust viewport rectangle in LateUpdate
    void LateUpdate()
    {
        if (topLeft != null && bottomRight != null)
        {
            // Only topLeft's active state decides whether the viewport camera draws.
            if (topLeft.gameObject.activeInHierarchy)
            {
                // Convert both coordinates to screen space
                Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
                // Screen y grows upward, so br.y is the bottom edge and tl.y - br.y the height.
                // E.g. tl (100,500), br (300,200) on 800x600 gives rect (0.125, 0.333, 0.25, 0.5).
                Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

                // Calculate the viewport rect
                Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

                // Calculate orthographic size
                float ortho = fullSize * rect.height;

                // Have the camera use the rectangle
                if (rect != mCam.rect) mCam.rect = rect;
                // Orthographic size scales with the rect height, keeping the full-screen scale:
                // fullSize 1 at half height gives 0.5.
                if (mCam.orthographicSize != ortho) mCam.orthographicSize = ortho;

                // Ensure that the viewport is enabled
                mCam.enabled = true;
            }
            else mCam.enabled = false;
        }
    }

    #endregion
}
