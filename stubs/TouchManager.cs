// Stand-in for the touch-input script TouchManager (with CustomInputEventArgs and FlickEventArgs): it watches the
// pointer every frame and raises TouchStart, Drag and TouchEnd, and a flick's FlickStart and FlickComplete.
using System;
using UnityEngine;

public class CustomInputEventArgs : EventArgs
{
	public CustomInputEventArgs(Vector3 input) { Input = input; }
	public Vector3 Input { get; }
}

public class FlickEventArgs : EventArgs
{
	public FlickEventArgs(Vector3 start, Vector3 end, string direction) { StartInput = start; EndInput = end; Direction = direction; }
	public Vector3 StartInput { get; }
	public Vector3 EndInput { get; }
	/// <summary>"Left", "Right", "Up" or "Down": the main axis of the travel.</summary>
	public string Direction { get; }
}

public class TouchManager : MonoBehaviour
{
	/// <summary>Travel in pixels past which a touch is a flick.</summary>
	const float FlickDistance = 50f;
	static TouchManager instance;
	bool held, flicking;
	Vector3 start, last;

	public event EventHandler<CustomInputEventArgs> TouchStart, Drag, TouchEnd;
	public event EventHandler<FlickEventArgs> FlickStart, FlickComplete;

	/// <summary>Made on first use and kept across scenes.</summary>
	public static TouchManager Instance
	{
		get
		{
			if (instance == null)
			{
				var go = new GameObject("TouchManager");
				DontDestroyOnLoad(go);
				instance = go.AddComponent<TouchManager>();
			}
			return instance;
		}
	}

	void Update()
	{
		var p = UnityEngine.Input.mousePosition;
		bool down = UnityEngine.Input.GetMouseButton(0);
		if (down && !held) { held = true; flicking = false; start = last = p; TouchStart?.Invoke(this, new CustomInputEventArgs(p)); return; }
		if (!held) return;
		if (down)
		{
			if (p == last) return;
			last = p;
			Drag?.Invoke(this, new CustomInputEventArgs(p));
			if (!flicking && (p - start).magnitude > FlickDistance) { flicking = true; FlickStart?.Invoke(this, new FlickEventArgs(start, p, Direction(p - start))); }
			return;
		}
		held = false;
		TouchEnd?.Invoke(this, new CustomInputEventArgs(last));
		if ((last - start).magnitude > FlickDistance) FlickComplete?.Invoke(this, new FlickEventArgs(start, last, Direction(last - start)));
	}

	static string Direction(Vector3 d) =>
		Math.Abs(d.x) >= Math.Abs(d.y) ? (d.x < 0 ? "Left" : "Right") : (d.y < 0 ? "Down" : "Up");
}
