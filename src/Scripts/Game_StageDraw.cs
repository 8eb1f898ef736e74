/*
 * Shows a STAGE label for the given stage and area through the attached CharParent, then clears it
 * after 150 Update calls.
 */
using UnityEngine;

public class Game_StageDraw : MonoBehaviour
{
	private int drawt;
	private CharParent charSt;

	private void Start()
	{
		charSt = GetComponent<CharParent>();
		drawt = 0;
	}

	private void Update()
	{
		if (drawt > 0)
		{
			drawt--;
			if (drawt == 0)
				charSt.ClrText();
		}
	}

	public void StartSV(int stage, int area)
	{
		string str0 = "STAGE" + (stage + 1).ToString("D1") + "_" + (area + 1).ToString("D1");
		// Moves the label 0.08 left per character after the first; for example, "STAGE1_1" has 8
		// characters, so x = -0.56.
		transform.position = new Vector3((str0.Length - 1) * -0.08f, transform.position.y, transform.position.z);
		charSt.SetText(str0, 0.75f, 0.75f, 0);
		drawt = 150;
	}
}
