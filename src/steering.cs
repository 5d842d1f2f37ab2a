/*
 * Draws a steering wheel texture with immediate-mode GUI and turns it by dragging. It publishes
 * the rotation in degrees through the static angle, which player reads every physics step.
 */
using UnityEngine;

public class steering : MonoBehaviour
{
	public Texture2D texture;

	public Vector2 size = new Vector2(128f, 128f);

	public static float angle = 0f;

	private Rect rect;

	private Vector2 pos = new Vector2(0f, 0f);

	private Vector2 pivot;

	private bool rotating;

	private float initialMouseAngle;

	private bool nowLerp;

	private void Start()
	{
		UpdateSettings();
	}

	private void UpdateSettings()
	{
		pos = new Vector2(base.transform.localPosition.x, base.transform.localPosition.y);
		// A rect of the given size centred on the transform's local x and y, read as GUI pixels;
		// pivot is its centre.
		rect = new Rect(pos.x - size.x * 0.5f, pos.y - size.y * 0.5f, size.x, size.y);
		pivot = new Vector2(rect.xMin + rect.width * 0.5f, rect.yMin + rect.height * 0.5f);
	}

	private void OnGUI()
	{
		if (Application.isEditor)
		{
			UpdateSettings();
		}
		Vector2 mousePosition = Input.mousePosition;
		// Flips y because mouse input counts from the bottom while GUI counts from the top.
		mousePosition.y = Screen.height - mousePosition.y;
		if (Input.GetMouseButtonDown(0) && rect.Contains(mousePosition))
		{
			Vector2 m = mousePosition - pivot;
			// Stores an offset so that a fresh grab keeps the current angle instead of jumping to
			// the pointer.
			initialMouseAngle = Mathf.Atan2(m.y, m.x) - angle * Mathf.Deg2Rad;
			rotating = true;
		}
		else if (Input.GetMouseButton(0) && rotating)
		{
			Vector2 m = mousePosition - pivot;
			angle = (Mathf.Atan2(m.y, m.x) - initialMouseAngle) * Mathf.Rad2Deg;
			print("value of angle" + angle);
		}
		else if (Input.GetMouseButtonUp(0))
		{
			// Release snaps the angle back to 0.1 degrees.
			angle = 0.1f;
			rotating = false;
		}
		Matrix4x4 matrix = GUI.matrix;
		GUIUtility.RotateAroundPivot(angle, pivot);
		GUI.DrawTexture(rect, texture);
		GUI.matrix = matrix;
	}

	private void Update()
	{
	}
}
