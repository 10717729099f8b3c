/*
 * Builds and manages a grid of background chips as children of this object, placed 16 hundredths
 * of a unit apart and stored row by row. ChangeScr must run first, since the width it sets is used
 * for every lookup of cell (x, y) at entry x + y*width. SetChip, FillChip and PrioBG then restyle
 * cells, and OfsBG moves the whole grid while hiding chips outside a fixed window.
 */
using UnityEngine;

public class BGParent : MonoBehaviour {
	int bgw,bgh;
	/// <summary>
	/// Holds 16383 entries, so width times height must stay within that.
	/// </summary>
	GameObject[] chipGO = new GameObject[16383];

	//マップサイズの設定
	public void ChangeScr(int w,int h){
		GameObject wchip = null;

		// Runs before bgw and bgh are replaced below, because ClrBG walks the previous size to
		// destroy the old chips.
		ClrBG();
		for(int i = 0;i<h;i++){
			for(int j = 0;j<w;j++){
				GameObject prefab = Resources.Load("Prefabs/BGChip") as GameObject;
				Vector3 pos = new Vector3(j*0.01f*16, i*0.01f*16, 0);
				wchip = Object.Instantiate(prefab) as GameObject;
				wchip.name = "BGChip_"+i+"_"+j;
				wchip.transform.parent = transform;
				wchip.transform.localPosition = pos;
				wchip.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
				// Example: with width 20, cell (3, 2) is stored at index 43.
				chipGO[j+i*w]=wchip;
			}	
		}
		bgw = w;
		bgh = h;
	}

	//BG背景に表示する画像の指定 num:画像のナンバー
	public void SetChip(int x,int y,int num,float tr,float tg,float tb){
		SpriteRenderer sr;
		BGChip bgc = chipGO[x+y*bgw].GetComponent< BGChip >();
		bgc.SetChip( num );
		Color ncol = new Color(tr,tg,tb,1);//番号の色を設定
		sr= chipGO[x+y*bgw].GetComponent< SpriteRenderer >();
		sr.color = ncol;
	}

	//BG背景に表示する画像を塗りつぶす指定 num:画像のナンバー
	public void FillChip(int sx,int sy,int ex,int ey,int num,float tr,float tg,float tb){
		int x,y;
		// Both corners are inclusive, so (0,0) to (2,1) sets six cells.
		for(y=sy;y<=ey;y++){
			for(x=sx;x<=ex;x++){
				SetChip(x,y,num,tr,tg,tb);
			}
		}
	}

	//BG背景を全て消す
	public void ClrBG(){
		int x,y;
		for(y=0;y<bgh;y++){
			for(x=0;x<bgw;x++){
				chipGO[x+y*bgw].SetActive(false);
				Destroy(chipGO[x+y*bgw]);
			}
		}
	}

	//BG全体のオフセット移動？
	public void OfsBG(Vector3 pos){
		int x,y;
		float fx,fy,ax,ay;

		fx = transform.position.x;
		fy = transform.position.y;
		transform.position = pos;

		// Visibility is rechecked only when the position in hundredths changes its remainder
		// modulo 16 on either axis; otherwise the chip loop is skipped.
		if((int)(fx*100)%16!=(int)(pos.x*100)%16 || (int)(fy*100)%16!=(int)(pos.y*100)%16){
			for(y=0;y<bgh;y++){
				for(x=0;x<bgw;x++){
					ax=transform.position.x+x*16*0.01f;
					ay=transform.position.y+y*16*0.01f;
					if(chipGO[x+y*bgw].gameObject.activeSelf){
						// A chip stays shown only while its position is in x from -2.16 up to 2
						// and in y from -1.36 up to 1.2.
						if(ax<-2.16f||ax>=2f || ay<-1.36f||ay>=1.2f){
							chipGO[x+y*bgw].SetActive(false);
						}
					}else{
						if(-2.16f<=ax&&ax<2f && -1.36f<=ay&&ay<1.2f){
							chipGO[x+y*bgw].SetActive(true);
						}
					}
				}
			}
		}
	}

	//BGの奥行きを決める
	public void PrioBG(int prio){
		int x,y;
		SpriteRenderer sr;
		for(y=0;y<bgh;y++){
			for(x=0;x<bgw;x++){
				sr = chipGO[x+y*bgw].GetComponent<SpriteRenderer>();
				sr.sortingOrder = prio;
			}
		}
	}
}
