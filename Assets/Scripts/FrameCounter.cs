/*
 * Displays an FPS estimate, recomputed about four times a second, plus frame timing values on a
 * tk2dTextMesh on the same object.
 */
using UnityEngine;

public class FrameCounter : MonoBehaviour {

	tk2dTextMesh text;
	int frameCount = 0;
	float dt = 0.0F;
	float fps = 0.0F;
	float updateRate = 4.0F;  // 4 updates per sec.
	
	void Start(){
		text = GetComponent<tk2dTextMesh>();
	}

	void Update() {
		frameCount++;
		dt += Time.deltaTime;
		if (dt > 1.0F/updateRate) {
			fps = frameCount / dt ;
			frameCount = 0;
			// Subtracting the interval rather than zeroing carries any overshoot into the next
			// window.
			dt -= 1.0F/updateRate;
		}
		text.text= "FPS: " + fps + "\nDeltaTime: " + Time.deltaTime + "\nFixedDeltaTime: " + Time.fixedDeltaTime + "\nTargetFPS: " + Application.targetFrameRate;
	}
}
