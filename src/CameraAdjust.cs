/*
 * Fits this object's camera to a target resolution once, when the component starts. Start picks
 * the adapt mode from one of two static fields according to cameraType, and ProcessCamera
 * dispatches on it. BlackEdge shrinks pixelRect to a centred band with bars on two sides, and
 * FullZoom overrides aspect so the image is stretched. The static modes are shared by every
 * instance and only take effect if set before Start runs.
 */
using UnityEngine;

/// <summary>
/// 相机宽高比适配工具
/// </summary>
public class CameraAdjust : MonoBehaviour {

	/// <summary>
	/// 相机类型
	/// </summary>
	public enum CameraType
	{
		CameraUI,			// 主UI相机，在UIRoot上挂载的相机
		Camera3D,			// 3D场景相机
	}

	/// <summary>
	/// 相机适配方式
	/// </summary>
	public enum CameraAdaptMode
	{
		None,				// 不处理
		BlackEdge,			// 完全比例显示，不够的部分添加黑边
		FullZoom,			// 完全缩放到屏幕大小
	}

	/// <summary>
	/// 3d场景摄像机的适配模式
	/// </summary>
	public static CameraAdaptMode camera3DMode = CameraAdaptMode.BlackEdge;

	/// <summary>
	/// 主UI摄像机的适配模式
	/// </summary>
	public static CameraAdaptMode cameraUIMode = CameraAdaptMode.BlackEdge;

	/// <summary>
	/// 相机类型
	/// </summary>
	public CameraType cameraType;

	/// <summary>
	/// 目标，或者说最佳性能分辨率
	/// </summary>
	public int targetWidth = 1280;
	/// <summary>
	/// Only the ratio of targetWidth to targetHeight matters; it is compared to the screen by
	/// integer cross-multiplication, so no float rounding affects the equality test.
	/// </summary>
	public int targetHeight = 720;

	// Use this for initialization
	void Start () {
		Camera cam = camera;

		if(cam == null)
			return;

		// If cameraType matches neither case, mode stays None and the camera is left untouched.
		CameraAdaptMode mode = CameraAdaptMode.None;
		switch(this.cameraType)
		{
		case CameraType.CameraUI:
			mode = cameraUIMode;
			break;
		case CameraType.Camera3D:
			mode = camera3DMode;
			break;
		}

		// Runs once, so a later change of screen size or of the static modes is not applied to
		// this camera.
		ProcessCamera(cam, mode);
	}

	void ProcessCamera(Camera cam, CameraAdaptMode mode)
	{
		switch(mode)
		{
		case CameraAdaptMode.None:
			break;
		case CameraAdaptMode.BlackEdge:
			ProcessCameraBlackEdge(cam);
			break;
		case CameraAdaptMode.FullZoom:
			ProcessCameraFullZoom(cam);
			break;
		}
	}

	/// <summary>
	/// Keeps the full viewport but renders with the target ratio; when ratios already match it
	/// returns without touching aspect.
	/// </summary>
	void ProcessCameraFullZoom(Camera cam)
	{
		int sW = Screen.width;
		int sH = Screen.height;

		// 交义相乘获得宽高比需要调整才达到全拉伸效果
		if(sW * this.targetHeight == sH * this.targetWidth)
			return;

		// 宽高比需要调整
		cam.aspect = (float)this.targetWidth / this.targetHeight;
	}

	void ProcessCameraBlackEdge(Camera cam)
	{
		int sW = Screen.width;
		int sH = Screen.height;
		
		// 交义相乘获得宽高比需要调整的宽高
		if(sW * this.targetHeight == sH * this.targetWidth)
			return;

		// Screen is relatively taller, e.g. 1024x768 against 1280x720: 737280 < 983040, height =
		// 1024*720/1280 = 576, y = (768-576)/2 = 96, rect (0,96,1024,576).
		if(sW * this.targetHeight < sH * this.targetWidth)
		{
			// 上下黑边
			int height = sW * this.targetHeight / this.targetWidth;
			int y = (sH - height) / 2;
			cam.pixelRect = new Rect(0, y, sW, height);
		}

		// Screen is relatively wider, e.g. 1920x800: 1382400 > 1024000, width = 1024000/720 = 1422
		// after integer division, x = (1920-1422)/2 = 249.
		if(sW * this.targetHeight > sH * this.targetWidth)
		{
			// 左右黑边
			int width = sH * this.targetWidth / this.targetHeight;
			int x = (sW - width) / 2;
			cam.pixelRect = new Rect(x, 0, width, sH);
		}
	}

	/// <summary>
	/// Lets the rect and aspect be printed from the inspector's context menu to check the result.
	/// </summary>
	[ContextMenu("Log Camera Pixel Rect")]
	public void LogPixelRect()
	{
		Camera cam = camera;
		
		if(cam == null)
		{
			Debug.Log ("Can't find camera component.");
			return;
		}

		Debug.Log (string.Format("pixelRect={0}, pixelWidth={1}, pixedHeight={2}", cam.pixelRect, cam.pixelWidth, cam.pixelHeight));
		Debug.Log (string.Format("aspect={0}, pixelHeight={1}, pixelHeight X aspect ={2}", cam.aspect, cam.pixelHeight, cam.pixelHeight * cam.aspect));
	}
}
