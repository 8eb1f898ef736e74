/*
 * Plays the staff roll scene. Start builds the main tile field from a CSV, fills the back layer
 * and starts BGM track 6, and Update then advances the frame counter srt through three phases. For
 * 3600 frames the field scrolls, the character animates with a slow rightward drift and staff
 * entries appear in turn. For the next 42 frames all three figures move left, and afterwards
 * Grill's height shrinks, the scene fades out and "endphoto" loads.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class StaffR_FieldScrl : MonoBehaviour {

	private int fldw,fldh;
	private float scrx;
	private int srn,srt;
	private int myanit;

	public Sprite[] myChr;
	private GameObject myOB,syOB,grOB;
	private Text srTX;
	private BGParent mainBGP,backBGP;

	private SoundManager soundM;

	private string[] b_staff = {"MONA'S ADVENTURE\nStaff",
								"Planner\nPixelwright",
								"Main Programmer\nPixelwright",
								"Graphic Designer\nPixelwright",
								"Stage Editor\nPixelwright",
								"Sound Editor\n(C) Ren Aoyagi ,(C) On-Jin ,(C) PANICPUMPKIN",
								"Special Thanks\n5-Channel ,MapArranger"};

	private CSVReader csvCB = new CSVReader();

	void Start () {
		myOB = GameObject.Find("My");
		syOB = GameObject.Find("Syobon");
		grOB = GameObject.Find("Grill");
		srTX = GameObject.Find("StaffRText").GetComponent<Text>();
		mainBGP = GameObject.Find("BGParent_Main").GetComponent<BGParent>();
		backBGP = GameObject.Find("BGParent_Back").GetComponent<BGParent>();

		soundM = GameObject.Find("SoundManager").GetComponent<SoundManager>();

		csvCB.CSVRead("Stages/staffroll_field");
		fldw = int.Parse( csvCB.csvDatas[0][1] );
		fldh = int.Parse( csvCB.csvDatas[0][2] );
		mainBGP.ChangeScr(fldw,fldh);
		for (int row = 0; row < fldh; row++) {
			for (int col = 0; col < fldw; col++) {
				mainBGP.SetChip(col,row,int.Parse( csvCB.csvDatas[fldh-1-row+1][col*3+1] ),1.0f,1.0f,1.0f);
			}
		}
		backBGP.ChangeScr(26,7);
		backBGP.FillChip(0,0,25,6,43,1.0f,1.0f,1.0f);
		backBGP.PrioBG(160);

		soundM.bgmPlay(6,0.5f);

		scrx = 0;
		srn = 0;
		srt = 0;

		myanit = 0;	// IdleAnimeTimer

		FadeChange.isFadeIn = true;

	}

	void Update () {
		if( srt < (60*60) ){
			myOB.transform.position = new Vector3(myOB.transform.position.x + 0.0011111111f, myOB.transform.position.y, myOB.transform.position.z);	
			myanit = (myanit+1)%32;
			if( myanit < 8 ){
				// Each character has four sprites starting at mychr*4, and the 32-frame cycle
				// shows offsets 1, 2, 3, 2 for 8 frames each.
				myOB.GetComponent<SpriteRenderer>().sprite = myChr[Game_MyCtrl.mychr*4+1];
			}else if( myanit < 16 ){
				myOB.GetComponent<SpriteRenderer>().sprite = myChr[Game_MyCtrl.mychr*4+2];
			}else if( myanit < 24 ){
				myOB.GetComponent<SpriteRenderer>().sprite = myChr[Game_MyCtrl.mychr*4+3];
			}else{
				myOB.GetComponent<SpriteRenderer>().sprite = myChr[Game_MyCtrl.mychr*4+2];
			}
		}else if( srt < (60*60+42) ){
			myOB.transform.position = new Vector3(myOB.transform.position.x - 0.03f, myOB.transform.position.y, myOB.transform.position.z);
			myOB.GetComponent<SpriteRenderer>().sprite = myChr[Game_MyCtrl.mychr*4];
			syOB.transform.position = new Vector3(syOB.transform.position.x - 0.03f, syOB.transform.position.y, syOB.transform.position.z);
			grOB.transform.position = new Vector3(grOB.transform.position.x - 0.03f, grOB.transform.position.y, grOB.transform.position.z);
		}else{
			if( grOB.transform.localScale.y > 0.0f ){
				grOB.transform.localScale = new Vector3(grOB.transform.localScale.x,grOB.transform.localScale.y - 0.000125f, grOB.transform.localScale.z);
			}
		}
		if( srt < (60*60) ){
			scrx+=3.0f;
			// Wrapping at 48 keeps scrx cycling through 0, 3, ..., 45 during the roll. At frame
			// 3600 it restarts from 48 and climbs to 174 by frame 3641, then stays there.
			scrx%=(3.0f*16);
		}else if( srt < (60*60+42) ){
			if( srt == (60*60) ){
				scrx = (3.0f*16);
			}
			scrx+=3.0f;
		}
		mainBGP.OfsBG(new Vector3((-scrx-200)*0.01f,0.08f,0));
		// The back layer moves only by scrx%16, so its offset stays between -2.0 and -2.15.
		backBGP.OfsBG(new Vector3((-(scrx%16)-200)*0.01f,0.08f,0));

		// Change Text
		srt++;
		if( srt < (60*60) ){
			// Entry srn shows at (8*srn+4)*60 and clears 360 frames later, so the seventh entry
			// clears at 3480. Entry 8 would start at 3600, where this branch no longer runs, so
			// b_staff is never read past its seventh entry.
			if( srt == ((srn*8+4)*60) ){
				srTX.text = b_staff[srn];
			}else if( srt == ((srn*8+10)*60) ){
				srTX.text = string.Empty;
				srn++;
			}
		}else if( srt >= (60*60+60*4+12) ){
			if( srt == (60*60+60*4+12) ){
				FadeChange.isFadeOut = true;
			}
			if( srt == (60*60+60*4+12+45) ){
				DontDestroyOnLoad(GameObject.Find("SoundManager"));
				Application.LoadLevel("endphoto");
			}
		}
	}
}
