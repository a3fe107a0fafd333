using UnityEngine;

/// <summary>
/// An on-screen button: a rect in GUI coordinates (from the top left) and its texture.
/// </summary>
[System.Serializable]
public class TouchScreenVal {
	public Rect rect;
	public Texture2D texture;

	public bool OnTouchPress(){
		return touched(TouchPhase.Began) || (Input.GetMouseButtonDown(0) && inside(Input.mousePosition));
	}

	public bool OnTouchRelease(){
		return touched(TouchPhase.Ended) || (Input.GetMouseButtonUp(0) && inside(Input.mousePosition));
	}

	public void Draw(){
		GUI.DrawTexture(rect, texture);
	}

	bool touched(TouchPhase phase){
		foreach(Touch touch in Input.touches){
			if(touch.phase == phase && inside(touch.position)){
				return true;
			}
		}
		return false;
	}

	// Screen positions count from the bottom left.
	bool inside(Vector2 screen_pos){
		return rect.Contains(new Vector2(screen_pos.x, Screen.height - screen_pos.y));
	}
}
