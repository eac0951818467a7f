using UnityEngine;
using UnityEngine.UI;

public class canvas_izmenenie : MonoBehaviour {
	//Самый лучший способ зайти на canvas и изменить размер
	// Use this for initialization
	const float ETHALON_2x3_LANDSCAPE = 4f/3f;
	const float ETHALON_2x3_PORTRAIT = 2f/3f;
	public Canvas canvas;
	
	/// <summary>
	/// Runs once, so the orientation is read only when the scene starts.
	/// </summary>
	void Start()
	{
		// Множитель соотношения сторон, заданных в канве. 
		// ¬место 4/3 и 2/3 можно использовать другие размеры, он влияет только на количество контента, помещающееся в камере
		float multiplayer = ( Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight )
			? ETHALON_2x3_LANDSCAPE
				: ETHALON_2x3_PORTRAIT;


		// Камера канвы (не обязательно основная)
		Camera cam = canvas.worldCamera;
		// Трансформ канвы разрешенный

		RectTransform canvasTransform = canvas.transform as RectTransform;
		// Делаем некоторые вычисления

		Vector2 sizeDelta = canvasTransform.sizeDelta;
		if ( Screen.orientation == ScreenOrientation.LandscapeLeft || Screen.orientation == ScreenOrientation.LandscapeRight )
		{
			// The landscape width is scaled by camera aspect over 4/3. For example, a 16:9 camera
			// gives 1.778 / 1.333 ≈ 1.33, so the canvas becomes a third wider.
			sizeDelta.x *= cam.aspect / multiplayer;
		}
		else
		{
			// The portrait height is scaled by aspect over 2/3. For example, 0.5625 / 0.667 ≈
			// 0.84.
			sizeDelta.y *= cam.aspect / multiplayer;
		}

		canvasTransform.sizeDelta = sizeDelta;
		
	}

	void Update () {
	}
}
