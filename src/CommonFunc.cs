/*
 * Renders numbers, words and progress bars with Unity's legacy GUITexture, sized against an 800 by
 * 480 reference screen. The money, gold and star displays choose a start x from the digit count,
 * add commas, and pass the string to numDisplayFunc. numDisplayFunc clears earlier glyph objects
 * under the parent and creates one GUITexture child per character, loading each texture from
 * Resources by character code. Score and shop counts instead fill prebuilt digit slots:
 * getPosition pulls out each decimal digit, the slot group for that length is shown and textured
 * from numDisplay, and the other groups are hidden. The level and skill bars set a GUITexture's
 * pixelInset width from a ratio.
 */
using UnityEngine;

public class CommonFunc : MonoBehaviour
{	
	public GameObject numDisplayPrefab;
	/// <summary>
	/// Digit textures indexed by digit value 0 to 9; displayNumberCommon and shopSellNumSet index
	/// it with getPosition results.
	/// </summary>
	public Texture[] numDisplay = new Texture[10];
	
	/// <summary>
	/// 金币数显示
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="objParent">Object parent.</param>
	/// <param name="money">Money.</param>
	public void moneyDisplay(ref GameObject obj, GameObject objParent, int money)
	{
		// Caps the value at five digits so it fits the branches below, which handle at most one
		// comma.
		if(money > 99999)
		{
			money = 99999;
		}
		
		Vector3 moneyVector;
		string moneyString = string.Empty;

		Vector3 vector = new Vector3(0.24f, 0, 0);
		// Fewer digits start further right; for example 12345 becomes "12,345" at x 0.313 + 0.24 =
		// 0.553, while 7 stays "7" at x 0.363 + 0.24 = 0.603.
		if(money >= 10000)
		{
			moneyVector = new Vector3(0.313f, 0.915f, 3f) + vector;
			moneyString = money + "";
			moneyString = moneyString.Insert(2, ",");
		}
		else if(money >= 1000)
		{
			moneyVector = new Vector3(0.329f, 0.915f, 3f) + vector;
			moneyString = money + "";
			moneyString = moneyString.Insert(1, ",");
		}
		else if(money >= 100)
		{
			moneyVector = new Vector3(0.345f, 0.915f, 3f) + vector;
			moneyString = money + "";
		}
		else if(money >= 10)
		{
			moneyVector = new Vector3(0.351f, 0.915f, 3f) + vector;
			moneyString = money + "";
		}
		else
		{
			moneyVector = new Vector3(0.363f, 0.915f, 3f) + vector;
			moneyString = money + "";
		} 
		// Uses numDisplayFunc's defaults, xishu 0.85 and scale 1. That call first destroys glyphs
		// from any earlier call under objParent, so repeated calls replace the number.
		numDisplayFunc(moneyString, moneyVector, objParent);
	}
	
	/// <summary>
	/// 钻石显示
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="objParent">Object parent.</param>
	/// <param name="gold">Gold.</param>
	public void goldDisplay(ref GameObject obj, GameObject objParent, int gold)
	{
		Vector3 goldVector;
		string goldString = string.Empty;
		// There is no cap here. Six-digit values get a comma after the third digit and a smaller
		// xishu of 0.8, so 123456 is drawn as "123,456".
		if(gold >= 100000){
			goldVector = new Vector3(0.313f, 0.915f, 3f);
			goldString = gold + "";
			goldString = goldString.Insert(3, ",");	
			numDisplayFunc(goldString, goldVector, objParent, 0.8f);
		}
		else if(gold >= 10000)
		{
			goldVector = new Vector3(0.313f, 0.915f, 3f);
			goldString = gold + "";
			goldString = goldString.Insert(2, ",");	
			numDisplayFunc(goldString, goldVector, objParent);
		}
		else if(gold >= 1000)
		{
			goldVector = new Vector3(0.329f, 0.915f, 3f);
			goldString = gold + "";
			goldString = goldString.Insert(1, ",");
			numDisplayFunc(goldString, goldVector, objParent);
		}
		else if(gold >= 100)
		{
			goldVector = new Vector3(0.345f, 0.915f, 3f);
			goldString = gold + "";
			numDisplayFunc(goldString, goldVector, objParent);
		}
		else if(gold >= 10)
		{
			goldVector = new Vector3(0.351f, 0.915f, 3f);
			goldString = gold + "";
			numDisplayFunc(goldString, goldVector, objParent);
		}
		else
		{
			goldVector = new Vector3(0.363f, 0.915f, 3f);
			goldString = gold + "";
			numDisplayFunc(goldString, goldVector, objParent);
		} 
	}
	
	
	public void starDisplay(ref GameObject obj, GameObject objParent, int star)
	{
		// The star argument is overwritten, so the number shown always comes from
		// AchievementName.starCount.
		star = AchievementName.starCount;
		if(star > 99999)
		{
			star = 99999;
		}
		
		Vector3 starVector;
		string starString = string.Empty;
		
		// Same layout as moneyDisplay, shifted right by 0.467 instead of 0.24.
		Vector3 vector = new Vector3(0.467f, 0, 0);
		if(star >= 10000)
		{
			starVector = new Vector3(0.313f, 0.915f, 3f) + vector;
			starString = star + "";
			starString = starString.Insert(2, ",");
		}
		else if(star >= 1000)
		{
			starVector = new Vector3(0.329f, 0.915f, 3f) + vector;
			starString = star + "";
			starString = starString.Insert(1, ",");
		}
		else if(star >= 100)
		{
			starVector = new Vector3(0.345f, 0.915f, 3f) + vector;
			starString = star + "";
		}
		else if(star >= 10)
		{
			starVector = new Vector3(0.351f, 0.915f, 3f) + vector;
			starString = star + "";
		}
		else
		{
			starVector = new Vector3(0.363f, 0.915f, 3f) + vector;
			starString = star + "";
		} 
		numDisplayFunc(starString, starVector, objParent);
	}
	
	/// <summary>
	///十进制中数字的左右位下标都是从右往左，0开始（2048：0为8，1为4，2为0，3为2）
	/// </summary>
	/// <returns>The position.</returns>
	/// <param name="num">Number.</param>
	/// <param name="position">Position.</param>
	public int getPosition(int num, int position)
	{
		// Takes the number modulo 10^(position+1), then divides by 10^position. For 2048 at
		// position 1: 2048 % 100 = 48, and 48 / 10 = 4.
		return (int)(num % Mathf.Pow(10, position + 1)) / (int)Mathf.Pow(10, position);
	}
	/// <summary>
	/// 分值数字显示隐藏
	/// eg：十位数：隐藏0，个位数：隐藏00，百位数：-（个位【隐藏00】＋十位【隐藏0】）
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="index">Index.</param>
	public void hideNumberDisplayCommon(GameObject obj, int index)
	{
		// Of the five slot groups under numParent, only the one at index is active; all others,
		// with their children, are turned off.
		for(int i = 0;i < 5;i ++)
		{
			if (i == index)
				obj.GetComponent<NumDisplayPrefab>().numParent[i].gameObject.SetActiveRecursively(true);
			else
				obj.GetComponent<NumDisplayPrefab>().numParent[i].gameObject.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// 分值数字显示（图片）
	/// </summary>
	/// <param name="obj">Object.</param>
	/// <param name="sum">Sum.</param>
	public void displayNumberCommon(GameObject obj, int sum)
	{
		// Group index 0 holds five digits and index 4 holds one. Above 99999 only the lowest five
		// digits appear, so 123456 shows as 2, 3, 4, 5, 6.
		if(sum >= 10000)
		{
			hideNumberDisplayCommon(obj, 0);
			int wan_wang = getPosition(sum, 4);
			int wan_qian = getPosition(sum, 3);
			int wan_bai = getPosition(sum, 2);
			int wan_shi = getPosition(sum, 1);
			int wan_ge = getPosition(sum, 0);
			obj.GetComponent<NumDisplayPrefab>().wang_wang.guiTexture.texture = numDisplay[wan_wang];
			obj.GetComponent<NumDisplayPrefab>().wang_qian.guiTexture.texture = numDisplay[wan_qian];
			obj.GetComponent<NumDisplayPrefab>().wang_bai.guiTexture.texture = numDisplay[wan_bai];
			obj.GetComponent<NumDisplayPrefab>().wang_shi.guiTexture.texture = numDisplay[wan_shi];
			obj.GetComponent<NumDisplayPrefab>().wang_ge.guiTexture.texture = numDisplay[wan_ge];
		}
		else if(sum >= 1000)
		{
			hideNumberDisplayCommon(obj, 1);
			int qian_qian = getPosition(sum, 3);
			int qian_bai = getPosition(sum, 2);
			int qian_shi = getPosition(sum, 1);
			int qian_ge = getPosition(sum, 0);
			obj.GetComponent<NumDisplayPrefab>().qian_qian.guiTexture.texture = numDisplay[qian_qian];
			obj.GetComponent<NumDisplayPrefab>().qian_bai.guiTexture.texture = numDisplay[qian_bai];
			obj.GetComponent<NumDisplayPrefab>().qian_shi.guiTexture.texture = numDisplay[qian_shi];
			obj.GetComponent<NumDisplayPrefab>().qian_ge.guiTexture.texture = numDisplay[qian_ge];
		}
		else if(sum >= 100)
		{
			hideNumberDisplayCommon(obj, 2);
			int bai_bai = getPosition(sum, 2);
			int bai_shi = getPosition(sum, 1);
			int bai_ge = getPosition(sum, 0);
			obj.GetComponent<NumDisplayPrefab>().bai_bai.guiTexture.texture = numDisplay[bai_bai];
			obj.GetComponent<NumDisplayPrefab>().bai_shi.guiTexture.texture = numDisplay[bai_shi];
			obj.GetComponent<NumDisplayPrefab>().bai_ge.guiTexture.texture = numDisplay[bai_ge];
		}
		else if(sum >= 10)
		{
			hideNumberDisplayCommon(obj, 3);
			int shi_shi = getPosition(sum, 1);
			int shi_ge = getPosition(sum, 0);
			obj.GetComponent<NumDisplayPrefab>().shi_shi.guiTexture.texture = numDisplay[shi_shi];
			obj.GetComponent<NumDisplayPrefab>().shi_ge.guiTexture.texture = numDisplay[shi_ge];
		}
		else
		{
			hideNumberDisplayCommon(obj, 4);
			int ge_ge = getPosition(sum, 0);
			obj.GetComponent<NumDisplayPrefab>().ge_ge.guiTexture.texture = numDisplay[ge_ge];
		}
	}
	
	/// <summary>
	/// 用经验值显示等级进度条
	/// 返回 int-为等级， levelProgress-为等级经验条，float n-为经验条长度因子，
	/// minLength表示最小长度
	/// </summary>
	/// <param name="levelProgress">Level progress.</param>
	/// <param name="length">Length.</param>
	/// <param name="height">Height.</param>
	/// <param name="exp">Exp.</param>
	public int levelDisplay(ref GameObject levelProgress, float length, float height, float minLength, int exp)
	{		
		int nowExp = exp;
		int level = 0;
		int tmpExp = 0;
		bool appear = false;
		// Adds up the per-level requirements until the running total exceeds exp. For levelExp
		// 100, 200, ... and exp 150: total 100 at i = 0, then 300 > 150 at i = 1, so level is 1.
		for (int i = 0; i < PowerUp.MAX_LEVEL; i ++)
		{
			tmpExp += PowerUp.levelExp[i];
			if(tmpExp > exp)
			{
				level = i;
				appear = true;
				break;
			}
		}
		// If exp reaches the total of all levels, the last level is used and nowExp is set to that
		// total. The loop below then leaves exactly levelExp[level], which draws a full bar.
		if(!appear)
		{
			level = PowerUp.MAX_LEVEL - 1;
			nowExp = tmpExp;
		}
		// Subtracts the experience for the completed levels. In the example, 150 - 100 = 50 of the
		// 200 needed, so the bar is 0.25 of length.
		for (int i = 0; i < level; i ++)	
		{				
			nowExp -= PowerUp.levelExp[i];
		}
		int maxExp = PowerUp.levelExp[level];
		float perExp = (float)nowExp / maxExp;
		perExp *= length;
		// minLength keeps a bar with little or no progress visible.
		if (perExp < minLength) {
			perExp = minLength;
		}
		// Width and height are multiplied by the screen scale and never drop below one pixel.
		levelProgress.guiTexture.pixelInset = new Rect(0, 0, 
                                                       ((perExp * GlobalDefine.ScreenScale.x) < 1) ? 1 : (perExp * GlobalDefine.ScreenScale.x), 
                                               ((height * GlobalDefine.ScreenScale.y) < 1) ? 1 : (height * GlobalDefine.ScreenScale.y)
		);
		// level is zero-based here, so the example returns level 2.
		return level + 1;
	}
	
	public void skillPointDisplay(ref GameObject skillPointProgress, float length, float height, float minLength, int nowSkill, int allSkill) {
		
		// Same sizing as levelDisplay, but the ratio is nowSkill over allSkill given by the
		// caller.
		float perExp = (float)nowSkill / allSkill;
		perExp *= length;
		if (perExp < minLength) {
			perExp = minLength;
		}
		skillPointProgress.guiTexture.pixelInset = new Rect(0, 0, 
                                                    ((perExp * GlobalDefine.ScreenScale.x) < 1) ? 1 : (perExp * GlobalDefine.ScreenScale.x),
                                                    ((height * GlobalDefine.ScreenScale.y) < 1) ? 1 : (height * GlobalDefine.ScreenScale.y)
        );
	}
	
	/// <summary>
	/// 商店中出售价格的new tag里数量显示
	/// </summary>
	/// <param name="numObj">Number object.</param>
	/// <param name="sum">Sum.</param>
	public void shopSellNumDisplay(GameObject[] numObj, int sum) {
		
		// numObj needs at least 17 slots. Slots 0 to 5 serve five-digit counts, 6 to 10 four
		// digits, 11 to 13 three, 14 to 15 two and slot 16 one. numArray keeps the digits from
		// most to least significant.
		int minIndex = 0;
		int maxIndex = 0;
		int[] numArray = new int[5];
		int tmpNum = 0;
		
		//数量分区间
		if (sum >= 10000) {
			minIndex = 0;
			maxIndex = 5;
			tmpNum = 5;
			numArray[0] = getPosition(sum, 4);
			numArray[1] = getPosition(sum, 3);
			numArray[2] = getPosition(sum, 2);
			numArray[3] = getPosition(sum, 1);
			numArray[4] = getPosition(sum, 0);
		} else if (sum >= 1000) {
			minIndex = 6;
			maxIndex = 10;
			tmpNum = 4;
			numArray[0] = getPosition(sum, 3);
			numArray[1] = getPosition(sum, 2);
			numArray[2] = getPosition(sum, 1);
			numArray[3] = getPosition(sum, 0);
		} else if (sum >= 100) {
			minIndex = 11;
			maxIndex = 13;
			tmpNum = 3;
			numArray[0] = getPosition(sum, 2);
			numArray[1] = getPosition(sum, 1);
			numArray[2] = getPosition(sum, 0);
		} else if (sum >= 10) {
			minIndex = 14;
			maxIndex = 15;
			tmpNum = 2;
			numArray[0] = getPosition(sum, 1);
			numArray[1] = getPosition(sum, 0);
		}
		else {
			minIndex = 16;
			maxIndex = 16;
			tmpNum = 1;
			numArray[0] = getPosition(sum, 0);
		}	
		// Hiding runs first. It leaves the whole minIndex..maxIndex range as it was, and
		// shopSellNumSet then turns on and textures only tmpNum slots starting at minIndex.
		// Example: 4200 sets slots 6 to 9 to 4, 2, 0, 0.
		shopSellNumHide(minIndex, maxIndex, numObj);
		shopSellNumSet(minIndex, tmpNum, numObj, numArray);
	}
	
	/// <summary>
	/// 出售数值显示
	/// </summary>
	/// <param name="minIndex">Minimum index.</param>
	/// <param name="bitCount">Bit count.</param>
	/// <param name="numObj">Number object.</param>
	/// <param name="everyBitNumber">Every bit number.</param>
	public void shopSellNumSet(int minIndex, int bitCount, GameObject[] numObj, int[] everyBitNumber) {
		// Writes bitCount consecutive slots from minIndex, in the same order as everyBitNumber. It
		// reactivates them in case a shorter number hid them earlier.
		int minNumIndex = minIndex;
		int numArrayIndex = 0;
		
		// This writes bitCount consecutive slots, starting at minIndex, in the same order as
		// everyBitNumber, and shows them again if an earlier, shorter number hid them.
		while(minNumIndex < (bitCount + minIndex)) {
			numObj[minNumIndex].active = true;
			numObj[minNumIndex].guiTexture.texture = numDisplay[everyBitNumber[numArrayIndex]];
			minNumIndex ++;
			numArrayIndex ++;
		}
	}
	
	public void shopSellNumHide(int minIndex, int maxIndex, GameObject[] numObj) {
		// Turns off every one of the 17 slots outside the inclusive range minIndex to maxIndex.
		for (int count = 0; count < 17; count ++) {
			if ((count < minIndex)||(count > maxIndex)) {
				numObj[count].active = false;
			} 
		}
	}
	
	/// <summary>
	/// 单词显示
	/// </summary>
	/// <param name="s">S.</param>
	/// <param name="start">Start.</param>
	/// <param name="parent">Parent.</param>
	/// <param name="name">Name.</param>
	/// <param name="xishu">Xishu.</param>
	/// <param name="scale">Scale.</param>
	public void wordDisplay(string s, Vector3 start, GameObject parent, string name, float xishu, float scale) {
		// Keeps glyphs from earlier calls under parent, because flag is false.
		wordDisplay(s, start, parent, name, xishu, scale, false);
	}

    /// <summary>
    /// 单词显示
    /// </summary>
    /// <param name="s">S.</param>
    /// <param name="start">Start.</param>
    /// <param name="parent">Parent.</param>
    /// <param name="name">Name.</param>
    /// <param name="xishu">Xishu.</param>
    /// <param name="scale">Scale.</param>
    /// <param name="flag">当多次重复调用此方法时会造成字符堆积，所以需要将之前堆积的字符摧毁  true摧毁之前的字符 false保留</param>
	public void wordDisplay(string s, Vector3 start, GameObject parent, string name, float xishu, float scale, bool flag) {
		float glyphX = start.x;
		int blank = ' ';
		// Uppercasing makes lowercase input load the same letter textures as capitals.
		s = s.ToUpper();
        if(flag)
        {
            // A GameObject made with new GameObject() is named "New Game Object", so this removes
            // glyphs created by earlier calls. GetComponentsInChildren also returns parent's own
            // transform, so the check applies to parent too.
            foreach(Transform child in parent.GetComponentsInChildren<Transform>())
            {
                if(child.name.Contains("Game"))
                {
                    Object.DestroyImmediate(child.gameObject);
                }
            }
        }
		for(int i = 0; i < s.Length; i ++) {
			GameObject gameObj = new GameObject();
			gameObj.layer = LayerMask.NameToLayer(name);
			// With zero scale the GUITexture's size comes only from pixelInset. transform.position
			// is in viewport units, where x runs from 0 to 1 across the screen.
			gameObj.transform.localScale = Vector3.zero;
			gameObj.AddComponent<GUITexture>();
			gameObj.transform.position = new Vector3(glyphX, start.y, start.z);
			int asc = s[i];
			Texture tex = null;
            if (asc != blank)
            {
                // Textures are looked up by character code, so 'A' loads "Gaming/Texture/Word/65".
                // A space loads nothing, and neither does a missing texture; both advance by the
                // default width of 6.
                tex = Resources.Load("Gaming/Texture/Word/" + asc) as Texture;
            }
			float width = 6f;
			if(tex != null) {
				// Pixel size is scaled from the 800 by 480 reference to the current screen. scale
				// affects only the advance, not the drawn size.
				gameObj.guiTexture.pixelInset = new Rect(0, 0, tex.width * Screen.width / 800f * xishu, tex.height * Screen.height / 480f * xishu);
				width = tex.width * xishu * scale;
				gameObj.guiTexture.texture = tex;
			}
			gameObj.transform.parent = parent.transform;
			// Converts the glyph width to viewport units. A 20 pixel texture with xishu 0.82 and
			// scale 1 gives 16.4 / 800 = 0.0205.
			glyphX += (width) / 800f;
		}
	}
	
	public void wordDisplay(string s, Vector3 start, GameObject parent, string name) {
		wordDisplay(s, start, parent, name, 0.82f, 1f);
	}
	
	public void wordDisplay(string s, Vector3 start, GameObject parent) {
		// Unlike the other overloads, this one does not uppercase the text, set a layer or clear
		// earlier glyphs, and it fixes the factor at 0.9.
		float glyphX = start.x;
		int blank = ' ';
		for(int i = 0; i < s.Length; i ++) {
			GameObject gameObj = new GameObject();
			gameObj.transform.localScale = Vector3.zero;
			gameObj.AddComponent<GUITexture>();
			gameObj.transform.position = new Vector3(glyphX, start.y, start.z);
			int asc = s[i];
			Texture tex = null;
			if(asc != blank) {
				tex = Resources.Load("Gaming/Texture/Word/" + asc) as Texture;
			}
			float width = 6f;
			if(tex != null) {
				gameObj.guiTexture.pixelInset = new Rect(0, 0, tex.width * Screen.width / 800f * 0.9f, tex.height * Screen.height / 480f * 0.9f);
				width = tex.width *0.9f;
				gameObj.guiTexture.texture = tex;
			}
			gameObj.transform.parent = parent.transform;
			glyphX += (width) / 800f;
		}
	}
	
	/// <summary>
	/// 数字显示
	/// </summary>
	/// <param name="s">S.</param>
	/// <param name="start">Start.</param>
	/// <param name="parent">Parent.</param>
	/// <param name="xishu">Xishu.</param>
	/// <param name="scale">Scale.</param>
	public void numDisplayFunc(string s, Vector3 start, GameObject parent, float xishu, float scale) {
		// Always clears earlier "New Game Object" glyphs under parent before drawing, so the new
		// number replaces the old one.
		foreach (Transform child in parent.GetComponentsInChildren<Transform>()) {
			if (child.name.Contains("Game")) {
				DestroyImmediate(child.gameObject);
			}			
		}
		float glyphX = start.x;
		for(int i = 0; i < s.Length; i ++) {
			GameObject gameObj = new GameObject();
			gameObj.layer = parent.layer;
			gameObj.transform.localScale = Vector3.zero;
			gameObj.AddComponent<GUITexture>();
			gameObj.transform.position = new Vector3(glyphX, start.y, start.z);
			int asc = s[i];
			Texture tex = null;
			// Character codes 44 (',') and 46 ('.') use textures 10 and 11. Any other character
			// maps to its code minus 48, so '0' to '9' load textures 0 to 9.
			if(asc == 44) {
				tex = Resources.Load("Gaming/Texture/CommonFunc/10") as Texture;
			}
			else if(asc == 46) {
				tex = Resources.Load("Gaming/Texture/CommonFunc/11") as Texture;
			}
			else {
				tex = Resources.Load("Gaming/Texture/CommonFunc/" + (asc - 48)) as Texture;
			}
			// If a texture is missing, width stays 0, so the next glyph is placed at the same x.
			float width = 0;
			if(tex != null) {
				gameObj.guiTexture.pixelInset = new Rect(0, 0, tex.width * Screen.width / 800f * xishu, tex.height * Screen.height / 480f * xishu);
				width = tex.width * xishu * scale;
				gameObj.guiTexture.texture = tex;
			}
			gameObj.transform.parent = parent.transform;
			glyphX += (width) / 800f;
		}
	}
	
	public void numDisplayFunc(string s, Vector3 start, GameObject parent, float xishu) {
		numDisplayFunc(s, start, parent, xishu, 1.0f);
	}
	
	public void numDisplayFunc(string s, Vector3 start, GameObject parent) {
		// The default xishu is 0.85 at scale 1.
		numDisplayFunc(s, start, parent, 0.85f);
	}

	public void numDisplayFuncOptical(string s, Vector3 start, GameObject parent, float xishu, float scale) {
		// Works like numDisplayFunc but loads from the Optical texture folder, and only the comma
		// has a special texture (10).
		foreach (Transform child in parent.GetComponentsInChildren<Transform>()) {
			if (child.name.Contains("Game")) {
				DestroyImmediate(child.gameObject);
			}			
		}
		float glyphX = start.x;
		for(int i = 0; i < s.Length; i ++) {
			GameObject gameObj = new GameObject();
			gameObj.layer = parent.layer;
			gameObj.transform.localScale = Vector3.zero;
			gameObj.AddComponent<GUITexture>();
			gameObj.transform.position = new Vector3(glyphX, start.y, start.z);
			int asc = s[i];
			Texture tex = null;
			if(asc == 44) {
				tex = Resources.Load("Gaming/Texture/Optical/10") as Texture;
			}
			else {
				tex = Resources.Load("Gaming/Texture/Optical/" + (asc - 48)) as Texture;
			}
			float width = 0;
			if(tex != null) {
				gameObj.guiTexture.pixelInset = new Rect(0, 0, tex.width * Screen.width / 800f * xishu, tex.height * Screen.height / 480f * xishu);
				width = tex.width * xishu * scale;
				gameObj.guiTexture.texture = tex;
			}
			gameObj.transform.parent = parent.transform;
			glyphX += (width) / 800f;
		}
	}
	
	public void numDisplayFuncOptical(string s, Vector3 start, GameObject parent, float xishu) {
		numDisplayFuncOptical(s, start, parent, xishu, 1.0f);
	}
	
	public void numDisplayFuncOptical(string s, Vector3 start, GameObject parent) {
		// The default xishu here is 0.75 at scale 1, smaller than numDisplayFunc's 0.85.
		numDisplayFuncOptical(s, start, parent, 0.75f);
	}
}
