/*
 * The screens' buttoncalculations shared as statics: after a call, Screen.width/ydashval and
 * Screen.width/zval give the width and height of the button on this screen.
 */
using UnityEngine;

public class guiControl : MonoBehaviour {
	public static float xval;
	public static float xdashval;
	public static float ydashval;
	public static float zval;
	
	public static void buttoncalculations (float buttonwidth, float buttonheight, float pageres, float minscreen) {
		xval=buttonwidth/buttonheight;
		xdashval=(buttonwidth*minscreen)/pageres;
		ydashval=minscreen/xdashval;
		zval=xval*ydashval;
	}
}
