/*
 * Lays out a w by h grid of chip sprites under this object and sets each cell's sprite and tint.
 * ChangeScr must run first, because SetChip and FillChip index the array it builds and use its
 * width. Calling ChangeScr again destroys the old grid. Chip 0 hides its cell.
 */
using UnityEngine;

public class BGParent : MonoBehaviour {

	public Sprite[] chip;

	private int scrw;
	private SpriteRenderer[] chipSR = new SpriteRenderer[0];

	// w x h chips, 0,0 at the bottom left
	public void ChangeScr( int w,int h ){
		foreach( SpriteRenderer sr in chipSR ){
			Destroy( sr.gameObject );
		}
		scrw = w;
		chipSR = new SpriteRenderer[w*h];
		for( int y = 0; y < h; y++ ){
			for( int x = 0; x < w; x++ ){
				GameObject chipOB = new GameObject("Chip");
				chipOB.transform.parent = transform;
				chipOB.transform.localPosition = new Vector3( x*0.16f,y*0.16f,0.0f );
				// Cells are stored row by row. For example, with w 10, cell x 3, y 2 is index 23,
				// at local position 0.48, 0.32.
				chipSR[y*w+x] = chipOB.AddComponent<SpriteRenderer>();
				chipSR[y*w+x].enabled = false;
			}
		}
	}

	public void SetChip( int x,int y,int chipn,float r = 1.0f,float g = 1.0f,float b = 1.0f ){
		SpriteRenderer sr = chipSR[y*scrw+x];
		sr.sprite = chip[chipn];
		sr.color = new Color( r,g,b,1.0f );
		sr.enabled = ( chipn != 0 );
	}

	public void FillChip( int x1,int y1,int x2,int y2,int chipn,float r,float g,float b ){
		// Both corners are included, so 0,0 to 2,1 sets six cells.
		for( int y = y1; y <= y2; y++ ){
			for( int x = x1; x <= x2; x++ ){
				SetChip( x,y,chipn,r,g,b );
			}
		}
	}

	public void PrioBG( int prio ){
		foreach( SpriteRenderer sr in chipSR ){
			sr.sortingOrder = prio;
		}
	}

	public void OfsBG( Vector3 ofs ){
		transform.position = ofs;
	}
}
