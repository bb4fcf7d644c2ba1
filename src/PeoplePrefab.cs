/*
 * Switches a character rig between numbered outfits by showing or removing its cached parts and
 * assigning shared materials to what stays, and it also swaps the cue and glove textures. init
 * must run first. It loads 21 materials by name from Resources and walks the children named "boy"
 * and "girl" of the given object, caching parts in fields and in three arrays indexed by the
 * GIRL_* and BOY_* constants. displayCloth passes a variant number (sex 0 to 3) and an outfit
 * number to displayGirl1Cloth. That method reactivates the rig, removes through destory the parts
 * the outfit does not use, colours the rest from the material table, and then reloads the main
 * texture of each active skinned part from a Resources path built from its material name. destory
 * only hides parts while scene 3 is loaded and destroys them otherwise, while destoryObj and
 * destoryForce destroy at once.
 */
using UnityEngine;

public class PeoplePrefab : MonoBehaviour {
	
	/// <summary>
	/// Root object passed to init. The part searches in init start from its direct children, and
	/// the texture pass at the end of displayGirl1Cloth walks all of its active descendants.
	/// </summary>
	private GameObject girl;
	//物体状态与材质状态对应
	//common
	private const int GIRL_A_HEAD = 0;
	private const int GIRL_B_HEAD = 1;
	private const int GIRL_DUANKU = 2;
	private const int GIRL_HAND = 3;
	/// <summary>
	/// Also used as a girlClothObj slot number: slot 4 holds girl_clothes_7, the piece kept by
	/// outfit 14 of variants 2 and 3.
	/// </summary>
	private const int GIRL_HUDIEJIE1 = 4;
	private const int GIRL_HUDIEJIE2 = 5;
	private const int GIRL_HUDIEJIE3 = 6;
	private const int GIRL_KUZI = 7;
	private const int GIRL_LEG_L = 8;
	private const int GIRL_LEG_R = 9;
	private const int GIRL_QUNZI = 10;
	private const int GIRL_SHOE_L = 11;
	/// <summary>
	/// Also used as a material index: materials[12] is "girl_boy_HuanZhuang_10", the colour of
	/// outfits 7 and 19.
	/// </summary>
	private const int GIRL_SHOE_R = 12;
	/// <summary>
	/// Also materials[13], "girlA_boyA_YuanJian_YiFu", which colours the clothes, hands and legs of
	/// the A base outfits and the girl hand in most girl outfits. Its value 13 also serves as an
	/// outfit number in variants 2 and 3.
	/// </summary>
	private const int GIRL_XUEZI_L = 13;
	/// <summary>
	/// Also materials[14], "girlB_boyB_YuanJian_YiFu", used by the B base outfits, and outfit
	/// number 14 in variants 2 and 3.
	/// </summary>
	private const int GIRL_XUEZI_R = 14;
	/// <summary>
	/// Highest commonObj index. The removal loops in destoryObj and displayGirl1Cloth run i up to
	/// this value and skip it, so they cover indices 0 to 14 and leave the gloves part in place. As
	/// a material index it is materials[15], "shoutao", the entry that displayGlove and the final
	/// texture pass retexture.
	/// </summary>
	private const int GIRL_GLOVES = 15;
	/// <summary>
	/// Also used as a material index (materials[16], "boy_A_head") and as the girl outfit number 16.
	/// </summary>
	private const int commonNum = 16;
	//common clothes
	private const int girlCloth1Num = 6;
	
	//BoyCommon
	private const int BOY_A_HAIR = 0;
	/// <summary>
	/// The part named boy_A_head is stored in this slot, and boy_B_head in BOY_B_HAND. The outfit
	/// code colours them with the head materials 16 and 17.
	/// </summary>
	private const int BOY_A_HAND = 1;
	private const int BOY_B_HAND = 2;
	private const int BOY_BODY = 3;
	/// <summary>
	/// BOY_BOZI and BOY_HAND take 10 and 11 even though they are declared before BOY_DUANKU.
	/// Together the twelve constants cover 0 to 11 once each, which matches the 12 slots of
	/// commonBoyObj.
	/// </summary>
	private const int BOY_BOZI = 10;
	private const int BOY_HAND = 11;
	private const int BOY_DUANKU = 4;
	private const int BOY_KUZI = 5;
	private const int BOY_LEG_L = 6;
	private const int BOY_LEG_R = 7;
	private const int BOY_SHOE_L = 8;
	private const int BOY_SHOE_R = 9;
	
	//umity shader
	public const int MATER_LENGTH = 21;
	
	//yuanjian_A
	private GameObject yuanjian_A_body;
	/// <summary>
	/// The yuanjian_A_* and yuanjian_B_* fields are filled in init by substring tests on part
	/// names. A part whose name contains the pattern fills the field, and a later match in the
	/// traversal overwrites an earlier one.
	/// </summary>
	private GameObject yuanjian_A_duanku;
	private GameObject yuanjian_A_hair1;
	private GameObject yuanjian_A_hair2;
	private GameObject yuanjian_A_hair3;
	private GameObject yuanjian_A_hair4;
	private GameObject yuanjian_A_toushi;
	
	//yuanjian_B
	private GameObject yuanjian_B_body;
	private GameObject yuanjian_B_kuzi;
	private GameObject yuanjian_B_hair;
	private GameObject yuanjian_B_shoe_l;
	private GameObject yuanjian_B_shoe_r;
	
	//boy
	private GameObject boy_all;
	/// <summary>
	/// The three girl group roots are matched by exact name. They are removed together whenever
	/// variant 0 or 1 is shown, and they are not touched by variants 2 and 3.
	/// </summary>
	private GameObject girl_all_A;
	private GameObject girl_all_B;
	private GameObject girl_all_huanzhuang;
	/// <summary>
	/// These boy A and B pieces are kept outside commonBoyObj because each belongs to one variant.
	/// Variant 0 removes the B legs, shoes and glasses, and variant 1 removes the A body and
	/// shorts.
	/// </summary>
	private GameObject boy_A_body;
	private GameObject boy_A_duanku;
	private GameObject boy_B_leg_l;	//Men's leg
	private GameObject boy_B_leg_r;
	private GameObject boy_B_shoes_l;	//Men in the  shoes
	private GameObject boy_B_shoes_r;
	private GameObject boy_B_glass;	//Men glasses
	/// <summary>
	/// Costume roots. Among outfits 0 to 10 of variants 0 and 1, each costume is kept by one number
	/// only: xiaochou by 8, pifeng by 9 and vampire by 10. Outfits 0 to 7 remove all three.
	/// </summary>
	private GameObject boy_huangzhuan_vampire;	//Men dress
	private GameObject boy_huangzhuan_xiaochou;
	private GameObject boy_huangzhuan_pifeng;
	
	//common
	private GameObject[] commonObj = new GameObject[commonNum];
	
	//girlClothes1
	private GameObject[] girlClothObj = new GameObject[girlCloth1Num];
	
	//boyCommon
	private GameObject[] commonBoyObj = new GameObject[12];
	
	//3DModelMaterial
	private Material[] materials = new Material[MATER_LENGTH];
	/// <summary>
	/// Filled by init with the asset names loaded into materials at the same index. It is read only
	/// by that load loop, so the runtime lookups go by index, not by name.
	/// </summary>
	private string[] materialStr = new string[MATER_LENGTH];
	
	/// <summary>
	/// Must run before displayCloth, destoryObj, displayCue and displayGlove, which read the fields
	/// and arrays it fills. Calling it again reloads the table and rescans, but it clears nothing
	/// first, so a part that is no longer found keeps the reference from the previous scan.
	/// </summary>
	public void init(GameObject girl){
		this.girl = girl;
		// The order of these names fixes the indices of materials. The GIRL_* and commonNum constants are
		// also used as indices into materials. For example materials[GIRL_XUEZI_L] is materials[13],
		// "girlA_boyA_YuanJian_YiFu", and materials[commonNum] is materials[16], "boy_A_head". Reordering or
		// inserting a name shifts every one of those lookups.
		materialStr[0] = "QiuGan";
		materialStr[1] = "girl_A_head";
		materialStr[2] = "girl_B_head";
		materialStr[3] = "girl_boy_HuanZhuang_01";
		materialStr[4] = "girl_boy_HuanZhuang_02";
		materialStr[5] = "girl_boy_HuanZhuang_03";
		materialStr[6] = "girl_boy_HuanZhuang_04";
		materialStr[7] = "girl_boy_HuanZhuang_05";
		materialStr[8] = "girl_boy_HuanZhuang_06";
		materialStr[9] = "girl_boy_HuanZhuang_07";
		materialStr[10] = "girl_boy_HuanZhuang_08";
		materialStr[11] = "girl_boy_HuanZhuang_09";
		materialStr[12] = "girl_boy_HuanZhuang_10";
		materialStr[13] = "girlA_boyA_YuanJian_YiFu";
		materialStr[14] = "girlB_boyB_YuanJian_YiFu";
		materialStr[15] = "shoutao";
		materialStr[16] = "boy_A_head";
		materialStr[17] = "boy_B_head";
		materialStr[18] = "boyA_HuanZhuang_YiFu_03";
		materialStr[19] = "boyA_HuanZhuang_YiFu_04";
		materialStr[20] = "boyA_HuanZhuang_YiFu_09";
		for (int i=0;i<MATER_LENGTH;i++){
			// Every name must exist under Resources/Gaming/Metarial/people/. Resources.Load
			// returns null for a missing asset, and that null stays in materials.
			materials[i] = Resources.Load("Gaming/Metarial/people/"+materialStr[i]) as Material;
		}
		// GetComponentInChildren<Transform>() returns girl's own transform. Iterating a Transform
		// visits only its direct children, so only direct children named "boy" and "girl" are
		// examined here.
		foreach(Transform child in girl.GetComponentInChildren<Transform>()){
			// GetComponentsInChildren includes the "boy" object itself and, by default, only
			// active descendants, so a part that is inactive when init runs stays null. The
			// else-if chain means the first matching test claims a part. Where two parts pass the
			// same test, the one visited later overwrites the field.
			if(child.name.Equals("boy")){
				boy_all = child.gameObject;
				foreach(Transform childPart in child.gameObject.GetComponentsInChildren<Transform>()){
					if(childPart.name.Equals("boy_A_body")){
						boy_A_body = childPart.gameObject;
					}else if(childPart.name.Equals("boy_A_DuanKu")){
						boy_A_duanku = childPart.gameObject;
					}else if(childPart.name.Equals("boy_B_leg_L")){
						boy_B_leg_l = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_B_leg_R")){
						boy_B_leg_r = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_B_shose_L")){
						boy_B_shoes_l = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_B_shose_R")){
						boy_B_shoes_r = childPart.gameObject;
					}else if(childPart.name.Equals("boy_A_hair")){
						commonBoyObj[BOY_A_HAIR] = childPart.gameObject;
					}else if(childPart.name.Equals("boy_A_head")){
						commonBoyObj[BOY_A_HAND] = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_B_head")){
						commonBoyObj[BOY_B_HAND] = childPart.gameObject;
					}else if(childPart.name.Equals("boy_body 1")){
						commonBoyObj[BOY_BODY] = childPart.gameObject;
					}else if(childPart.name.Equals("boy_BoZi")){
						commonBoyObj[BOY_BOZI] = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_hand")){
						commonBoyObj[BOY_HAND] = childPart.gameObject;
					}else if(childPart.name.Equals("boy_DuanKu")){
						commonBoyObj[BOY_DUANKU] = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_KuZi")){
						commonBoyObj[BOY_KUZI] = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_leg_L")){
						commonBoyObj[BOY_LEG_L] = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_leg_R")){
						commonBoyObj[BOY_LEG_R] = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_shose_L")){
						commonBoyObj[BOY_SHOE_L] = childPart.gameObject;
					}else if(childPart.name.Equals ("boy_shose_R")){
						commonBoyObj[BOY_SHOE_R] = childPart.gameObject;
					}else if(childPart.name.Contains ("boy_HuangZhuang_vampire")){
						boy_huangzhuan_vampire = childPart.gameObject;
					}else if(childPart.name.Contains ("boy_HuangZhuang_XiaoChou")){
						boy_huangzhuan_xiaochou = childPart.gameObject;
					}else if(childPart.name.Contains("boy_HuanZhuang_SputerMan_PiFeng")){
						boy_huangzhuan_pifeng = childPart.gameObject;
					}else if(childPart.name.Contains("boy_B_YanJin")){
						boy_B_glass = childPart.gameObject;
					}
				}
			}
			if(child.name.Equals("girl")){
				foreach(Transform childPart in child.gameObject.GetComponentsInChildren<Transform>()){
					//yuanjian_A
					if(childPart.name.Contains("girl_body")){
						yuanjian_A_body = childPart.gameObject;
					}else if(childPart.name.Contains("girl_A_YuanJian_Duanku")){
						yuanjian_A_duanku = childPart.gameObject;
					}else if(childPart.name.Contains("girl_A_YuanJian_hair1")){
						yuanjian_A_hair1 = childPart.gameObject;
					}else if(childPart.name.Contains("girl_A_YuanJian_hair2")){
						yuanjian_A_hair2 = childPart.gameObject;
					}else if(childPart.name.Contains("girl_A_YuanJian_hair3")){
						yuanjian_A_hair3 = childPart.gameObject;
					}else if(childPart.name.Contains("girl_A_YuanJian_hair4")){
						yuanjian_A_hair4 = childPart.gameObject;
					}else if(childPart.name.Contains("girl_A_YuanJian_TouShi")){
						yuanjian_A_toushi = childPart.gameObject;
					}
					
					//yuanjian_B
					else if(childPart.name.Contains("girl_B_YuanJian_body")){
						yuanjian_B_body = childPart.gameObject;
					}else if(childPart.name.Contains("girl_B_YuanJian_Kuzi")){
						yuanjian_B_kuzi = childPart.gameObject;
					}else if(childPart.name.Contains("girl_B_YuanJian_hair")){
						yuanjian_B_hair = childPart.gameObject;
					}else if(childPart.name.Contains ("girl_B_YuanJian_shose_L")){
						yuanjian_B_shoe_l = childPart.gameObject;
					}else if(childPart.name.Contains ("girl_B_YuanJian_shose_R")){
						yuanjian_B_shoe_r = childPart.gameObject;
					}
					
					//girlClothes1
					else if(childPart.name.Equals("girl_clothes_1")){
						girlClothObj[0]=childPart.gameObject;
					}else if(childPart.name.Equals("girl_clothes_3")){
						girlClothObj[1]=childPart.gameObject;
					}else if(childPart.name.Equals("girl_clothes_4")){
						girlClothObj[2]=childPart.gameObject;
					}else if(childPart.name.Equals("girl_clothes_6")){
						girlClothObj[3]=childPart.gameObject;
					}else if(childPart.name.Equals("girl_clothes_7")){
						girlClothObj[4]=childPart.gameObject;
					}else if(childPart.name.Equals("girl_clothes_10")){
						girlClothObj[5]=childPart.gameObject;
					}
					
					//common
					else if(childPart.name.Contains("girl_A_head")){
						commonObj[GIRL_A_HEAD] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_B_head")){
						commonObj[GIRL_B_HEAD] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_DuaiKu")){
						commonObj[GIRL_DUANKU] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_hand")){
						commonObj[GIRL_HAND] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_HuDieJie_01")){
						commonObj[GIRL_HUDIEJIE1] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_HuDieJie_02")){
						commonObj[GIRL_HUDIEJIE2] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_HuDieJie_03")){
						commonObj[GIRL_HUDIEJIE3] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_KuZi")){
						commonObj[GIRL_KUZI] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_leg_L")){
						commonObj[GIRL_LEG_L] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_leg_R")){
						commonObj[GIRL_LEG_R] = childPart.gameObject;
					}else if(childPart.name.Contains("girl_QunZi")){
						commonObj[GIRL_QUNZI] = childPart.gameObject;
					}else if(childPart.name.Contains ("girl_shoes_L")){
						commonObj[GIRL_SHOE_L] = childPart.gameObject;
					}else if(childPart.name.Contains ("girl_shoes_R")){
						commonObj[GIRL_SHOE_R] = childPart.gameObject;
					}else if(childPart.name.Contains ("girl_XueZi_L")){
						commonObj[GIRL_XUEZI_L] = childPart.gameObject;
					}else if(childPart.name.Contains ("girl_XueZi_R")){
						commonObj[GIRL_XUEZI_R] = childPart.gameObject;
					}else if(childPart.name.Contains ("gloves_1")){
						commonObj[GIRL_GLOVES] = childPart.gameObject;
					}else if(childPart.name.Equals("girl_A_YuanJian")){
						girl_all_A = childPart.gameObject;
					}else if(childPart.name.Equals("girl_B_YuanJian")){
						girl_all_B = childPart.gameObject;
					}else if(childPart.name.Equals("girl_HuanZhuang_clothes")){
						girl_all_huanzhuang = childPart.gameObject;
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Forwards the arguments unchanged. sex selects the rig variant (0 and 1 show the boy parts, 2
	/// and 3 the girl parts), and index selects the outfit within that variant.
	/// </summary>
	public void displayCloth(int sex,int index){
		displayGirl1Cloth(sex,index);
	}
	
	/// <summary>
	/// Unlike destory, this ignores the loaded scene and destroys at once through destoryForce. For
	/// sex 0 or 1 it removes the girl groups, yuanjian_A_body and commonObj 0 to 14, keeping the
	/// gloves part at 15. Any other value removes the whole boy subtree. UnloadUnusedAssets then
	/// starts freeing assets that are no longer referenced. It runs asynchronously, and the
	/// returned operation is not awaited here.
	/// </summary>
	public void destoryObj(int sex){
		if(sex==0||sex==1){
			destoryForce(girl_all_A);
			destoryForce(girl_all_B);
			destoryForce(girl_all_huanzhuang);
			destoryForce(yuanjian_A_body);
			for (int i=0;i<=GIRL_GLOVES;i++){
				if(i!=GIRL_GLOVES){
					destoryForce(commonObj[i]);
				}
			}
		}else{
			destoryForce(boy_all);	//male
		}
		Resources.UnloadUnusedAssets();
	}
	
	//强制销毁
	public void destoryForce(GameObject obj){
		// DestroyImmediate removes the object in the same frame. Afterwards, Unity's overloaded
		// equality makes any field that still refers to it compare equal to null.
		DestroyImmediate(obj);
		obj = null;
	}
	
	/// <summary>
	/// While the scene with build index 3 is loaded, the part is only deactivated with its
	/// descendants. A null part is skipped there. A later displayGirl1Cloth can then bring it back
	/// with the reactivation at its start, if the part lies under this component's object. In any
	/// other scene the part is destroyed, so across calls in that scene the set of available parts
	/// only shrinks.
	/// </summary>
	public void destory(GameObject obj){
		if(Application.loadedLevel==3){
			if(obj==null){
				return;
			}
			obj.SetActiveRecursively(false);
			foreach(Transform trans in obj.GetComponentsInChildren<Transform>()){
				for(int i=0;i<trans.GetComponent<SkinnedMeshRenderer>().materials.Length;i++){
					trans.GetComponent<SkinnedMeshRenderer>().materials[i] = null;
				}
			}
			Resources.UnloadUnusedAssets();
		}else{
			DestroyImmediate(obj);
			obj = null;
		}
		
	}
	
	//球杆
	public void displayCue(int index){
		// Texture name is "QiuGan" followed by the index; for example index 2 loads
		// Gaming/Texture/Cue/QiuGan2. This changes materials[0], so every renderer that shares that
		// material changes too. A missing texture gives null.
		materials[0].mainTexture = Resources.Load("Gaming/Texture/Cue/QiuGan"+index) as Texture;
	}
	
	//球手套
	public void displayGlove(int index){
		// Example: index 3 loads Gaming/Texture/Gloves/ShouTao3 onto materials[15]. After
		// displayGirl1Cloth has found a glove material on a renderer, this entry is that instanced
		// material, so the change reaches the drawn glove. A missing texture gives null.
		materials[15].mainTexture = Resources.Load("Gaming/Texture/Gloves/ShouTao"+index) as Texture;
	}
	
	
	//======================girl1
	public void displayGirl1Cloth(int sex,int index){
		// Reactivates this component's object and all its descendants first, so parts hidden by an
		// earlier call in scene 3 return before this outfit decides again what to hide. The order
		// matters: hiding first and activating afterwards would leave every part showing.
		gameObject.SetActiveRecursively(true);
		//======================================change girl first_female
		if(sex == 0 || sex == 1){
			
			// Variants 0 and 1 show the boy, so the girl groups, yuanjian_A_body and commonObj 0
			// to 14 are removed. The loop stops before GIRL_GLOVES and leaves the gloves part
			// active.
			destory(girl_all_A);
			destory(girl_all_B);
			destory(girl_all_huanzhuang);
			destory(yuanjian_A_body);
			
			for (int i=0;i<=GIRL_GLOVES;i++){
				if(i!=GIRL_GLOVES){
					destory(commonObj[i]);
				}
			}
			
			
		}
		
		//=========================================change boy male
		if(sex == 0){
			// Variant 0 drops the B-only legs, shoes and glasses before an outfit is chosen. With
			// an index outside 0 to 10, the call stops here with no material assigned to the boy.
			destory(boy_B_glass);
			destory(boy_B_leg_l);
			destory(boy_B_leg_r);
			destory(boy_B_shoes_l);
			destory(boy_B_shoes_r);
			// Base outfit on the A parts. Clothes take materials[13] and the hair and head take materials[16].
			if(index == 0){
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				
				// Outfit 0 keeps the A body and A shorts and removes the shared body, neck, hand,
				// shorts and trousers in commonBoyObj. This is the reverse of outfits 1 to 10,
				// which remove the A body and shorts and keep the shared pieces.
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_BODY]);
				destory(commonBoyObj[BOY_BOZI]);
				destory(commonBoyObj[BOY_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_KUZI]);
				
				
				boy_A_duanku.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				boy_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonBoyObj[BOY_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
			}else if(index == 1){
				// Outfits 1 to 10 each start by removing the A body, the A shorts and the B head
				// part. Each then decides which costume to keep and which of shorts, trousers,
				// legs and shoes stay.
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_KUZI]);
				
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonBoyObj[BOY_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				// materials[18] is "boyA_HuanZhuang_YiFu_03". Outfits 2 and 3 use materials[19] and
				// materials[20], the _04 and _09 entries.
				commonBoyObj[BOY_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[18];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[18];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[18];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[18];
			}else if(index == 2){
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_KUZI]);
				
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonBoyObj[BOY_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[19];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[19];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[19];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[19];
			}else if(index == 3){
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				// Outfits 1 and 2 keep the shared shorts and legs and remove the trousers. From
				// outfit 3 on it is the other way round: shorts and legs go and the trousers carry
				// the outfit material.
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				// Outfit 3 colours body, trousers and shoes with materials[20],
				// "boyA_HuanZhuang_YiFu_09", while the neck, hand, hair and head part keep the
				// skin-head material materials[16].
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[20];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[20];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[20];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[20];
			}else if(index == 4){
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				// materials[4] is "girl_boy_HuanZhuang_02". In general materials[k] for k from 3 to 12 is
				// HuanZhuang number k minus 2; for example materials[7] is _05 and materials[9] is _07.
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[4];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[4];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[4];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[4];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
			}else if(index == 5){
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
			}else if(index == 6){
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
			}else if(index == 7){
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				// GIRL_SHOE_R is 12, so this is materials[12], "girl_boy_HuanZhuang_10".
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
			}else if(index == 8){
				// Outfit 8 keeps the xiaochou costume and also removes the shoes, so only the
				// trousers, body, neck, hand, hair and head part remain beside the costume.
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				destory(commonBoyObj[BOY_SHOE_R]);
				destory(commonBoyObj[BOY_SHOE_L]);
				
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				// GetComponentsInChildren includes the costume root and its active descendants.
				// Each one with a SkinnedMeshRenderer gets materials[10],
				// "girl_boy_HuanZhuang_08". The null test lets plain transforms inside the costume
				// pass through.
				foreach(Transform child in boy_huangzhuan_xiaochou.GetComponentsInChildren<Transform>()){
					if(child.gameObject.GetComponent<SkinnedMeshRenderer>()!=null){
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material = materials[10];
					}
				}
			}else if(index == 9){
				destory(boy_A_duanku);
				destory(boy_A_body);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				
				// Outfit 9 sets only the cape object's own renderer, not any child renderers, to
				// materials[3], "girl_boy_HuanZhuang_01". The pifeng object is expected to carry a
				// SkinnedMeshRenderer itself, since the result is used without a null test.
				boy_huangzhuan_pifeng.GetComponent<SkinnedMeshRenderer>().material = materials[3];
			}else if(index == 10){
				destory(boy_A_duanku);
				destory(boy_A_body);
				// Outfit 10 keeps only the vampire costume, coloured with materials[8],
				// "girl_boy_HuanZhuang_06".
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_pifeng);
				
				destory(commonBoyObj[BOY_B_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_A_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_A_HAIR].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[commonNum];
				
				// Same pass as outfit 8, over the vampire costume. Every skinned piece in it, root
				// included, gets materials[8].
				foreach(Transform child in boy_huangzhuan_vampire.GetComponentsInChildren<Transform>()){
					if(child.gameObject.GetComponent<SkinnedMeshRenderer>()!=null){
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material = materials[8];
					}
				}
			}
		}
		
		//=========================================change boy male
		if(sex == 1){
			// Variant 1 removes the A body and A shorts before the outfit is chosen. With an index
			// outside 0 to 10, these two removals are all the call does to the boy.
			destory(boy_A_body);
			destory(boy_A_duanku);
			// Base outfit on the B legs and shoes. Clothes take materials[14] and the head parts take
			// materials[17], "boy_B_head".
			if(index == 0){
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				// Outfit 0 removes the A hair and head part and the shared legs, shoes and
				// trousers. It then dresses the separate B legs and shoes instead, keeping the
				// shared body, shorts, neck and hand.
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				destory(commonBoyObj[BOY_SHOE_L]);
				destory(commonBoyObj[BOY_SHOE_R]);
				destory(commonBoyObj[BOY_KUZI]);
				
				boy_B_shoes_r.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				boy_B_shoes_l.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				boy_B_leg_r.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				boy_B_leg_l.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
			}else if(index == 1){
				// Outfits 1 to 10 of this variant each remove the B legs and shoes and the A hair
				// and head part, and use the B head part with materials[17]. This mirrors variant
				// 0, which keeps the A head pieces with materials[16].
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_KUZI]);
				
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				commonBoyObj[BOY_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				// materials[5] is "girl_boy_HuanZhuang_03". The male outfit 1 uses materials[18] instead, so the
				// two variants differ here.
				commonBoyObj[BOY_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[5];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[5];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[5];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[5];
			}else if(index == 2){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_KUZI]);
				
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				commonBoyObj[BOY_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[6];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[6];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[6];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[6];
			}else if(index == 3){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				// Where variant 0 outfit 3 uses materials[20], "boyA_HuanZhuang_YiFu_09", this
				// branch uses materials[11], "girl_boy_HuanZhuang_09". The remaining outfits of
				// the two variants share their clothing materials.
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[11];
			}else if(index == 4){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[4];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[4];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[4];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[4];
			}else if(index == 5){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[7];
			}else if(index == 6){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[9];
			}else if(index == 7){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
			}else if(index == 8){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_pifeng);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				destory(commonBoyObj[BOY_SHOE_L]);
				destory(commonBoyObj[BOY_SHOE_R]);
				
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				// Same pass as variant 0 outfit 8: every active skinned piece of the xiaochou
				// costume, root included, gets materials[10].
				foreach(Transform child in boy_huangzhuan_xiaochou.GetComponentsInChildren<Transform>()){
					if(child.gameObject.GetComponent<SkinnedMeshRenderer>()!=null){
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material = materials[10];
					}
				}
			}else if(index == 9){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_vampire);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				
				// As in variant 0 outfit 9, only the cape object's own renderer is set, here to
				// materials[3].
				boy_huangzhuan_pifeng.GetComponent<SkinnedMeshRenderer>().material = materials[3];
			}else if(index == 10){
				destory(boy_B_shoes_r);
				destory(boy_B_shoes_l);
				destory(boy_B_leg_l);
				destory(boy_B_leg_r);
				destory(boy_huangzhuan_xiaochou);
				destory(boy_huangzhuan_pifeng);
				
				destory(commonBoyObj[BOY_A_HAIR]);
				destory(commonBoyObj[BOY_A_HAND]);
				destory(commonBoyObj[BOY_DUANKU]);
				destory(commonBoyObj[BOY_LEG_L]);
				destory(commonBoyObj[BOY_LEG_R]);
				
				commonBoyObj[BOY_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_B_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_BODY].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonBoyObj[BOY_BOZI].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				commonBoyObj[BOY_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[17];
				foreach(Transform child in boy_huangzhuan_vampire.GetComponentsInChildren<Transform>()){
					if(child.gameObject.GetComponent<SkinnedMeshRenderer>()!=null){
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material = materials[8];
					}
				}
			}
		}
		
		//=========================================change girl second_female
		if(sex == 2 || sex == 3){	//女
			// Variants 2 and 3 show the girl, so the whole boy subtree is removed in one call. In
			// scene 3 it is only deactivated, and it can come back through the reactivation at the
			// top of a later call.
			destory(boy_all);
		}
		
		if(sex == 2){
			// Variant 2 removes every B yuanjian part before choosing, so only the A model and the
			// shared girl parts can show.
			destory(yuanjian_B_body);
			destory(yuanjian_B_kuzi);
			destory(yuanjian_B_hair);
			destory(yuanjian_B_shoe_l);
			destory(yuanjian_B_shoe_r);
			// The caller's number is shifted down by one before the comparisons. For example
			// displayCloth(2, 11) reaches the base branch as 10, displayCloth(2, 15) reaches the
			// GIRL_XUEZI_R branch as 14, and displayCloth(2, 0) becomes -1 and falls to the final
			// else. The outfit numbers in the comments below are the shifted values.
			index--;
			// Base outfit: A hair and head take materials[1], clothes take materials[13], gloves
			// take materials[15].
			if(index == 10){
				// The base outfit removes all six clothing slots and the B head, shorts, bows,
				// trousers, skirt and boots. It keeps the A body, shorts part, head ornament,
				// hair, head, hand, legs, shoes and gloves.
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				yuanjian_A_duanku.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				yuanjian_A_toushi.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
			}else if(index == 11 || index == 12){
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				
				if(index == 11){
					destory(commonObj[GIRL_HUDIEJIE1]);
					destory(commonObj[GIRL_HUDIEJIE2]);
					destory(commonObj[GIRL_HUDIEJIE3]);
					
					yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
					yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
					// materials[4] is "girl_boy_HuanZhuang_02" and materials[11] is _09.
					commonObj[GIRL_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[4];
					commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
					commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[11];
					commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[11];
					commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				}else{
					yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[7];
					yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
					commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
					commonObj[GIRL_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
					commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_HUDIEJIE1].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_HUDIEJIE2].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_HUDIEJIE3].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				}
			}else if(index == GIRL_XUEZI_L){
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[10];
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_QUNZI].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
			}else if(index == GIRL_XUEZI_R){
				// Outfit 14 keeps slot 4, girl_clothes_7, since GIRL_HUDIEJIE1 is 4 and serves as
				// the slot number here. The body, skirt, legs and slot pieces take materials[9],
				// "girl_boy_HuanZhuang_07", and the shoes and boots are hidden.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=GIRL_HUDIEJIE1){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[9];
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_QUNZI].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				
				// GetComponentInChildren<Transform>() returns the slot's own transform, and
				// iterating it visits only its direct children, so only those get materials[9].
				// Each direct child is expected to carry a SkinnedMeshRenderer, since the result
				// is used without a null test. The same form is used for slots 3, 1, 0 and 5
				// below.
				foreach(Transform child in girlClothObj[GIRL_HUDIEJIE1].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[9];
				}
			}else if(index == GIRL_GLOVES){	//15
				// Outfit 15 keeps slot 3, girl_clothes_6, coloured with materials[8], _06.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=3){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_LEG_L]);
				destory(commonObj[GIRL_LEG_R]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[8];
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				
				// Direct children of slot 3 take materials[8], matching the body, trousers and
				// shoes of this outfit.
				foreach(Transform child in girlClothObj[3].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[8];
				}
			}else if(index == commonNum){	//16
				// Outfit 16 shows no clothing slot. It uses materials[11] (_09) for the body and bows and
				// materials[8] (_06) for the trousers and shoes.
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_LEG_L]);
				destory(commonObj[GIRL_LEG_R]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[11];
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_HUDIEJIE3].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonObj[GIRL_HUDIEJIE1].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonObj[GIRL_HUDIEJIE2].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonObj[GIRL_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[8];
			}else if(index == 17){	//1
				// Outfit 17 keeps slot 1, girl_clothes_3, coloured with materials[5], _03. The A body is
				// hidden.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=1){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				// The A body is removed here, so slot 1 carries the outfit. The A hair and head
				// stay, and the legs take materials[5] to match the slot pieces.
				destory(yuanjian_A_body);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[5];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[5];
				
				foreach(Transform child in girlClothObj[1].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[5];
				}
			}else if(index == 18){	//0
				// Outfit 18 keeps slot 0, girl_clothes_1, with materials[3], _01. GIRL_A_HEAD is 0 and
				// serves as the slot number. All A hair pieces are hidden.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=GIRL_A_HEAD){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(yuanjian_A_body);
				destory(yuanjian_A_hair4);
				destory(yuanjian_A_hair3);
				destory(yuanjian_A_hair2);
				destory(yuanjian_A_hair1);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				
				// With A hair and body hidden, the pieces that keep a material here are the A head
				// (materials[1]), the hand (materials[13]), the gloves, and the legs and boots
				// (materials[3]), plus the slot 0 pieces.
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonObj[GIRL_XUEZI_R].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonObj[GIRL_XUEZI_L].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				
				
				foreach(Transform child in girlClothObj[GIRL_A_HEAD].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[3];
				}
			}else if(index == 19){	//5
				// Outfit 19 keeps slot 5, girl_clothes_10, with materials[12], _10.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=5){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				
				// The body, boots and skirt take materials[12] through GIRL_SHOE_R, and the legs
				// take materials[7]. The skirt and boots are kept while the shorts, trousers and
				// shoes are hidden.
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_XUEZI_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonObj[GIRL_XUEZI_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonObj[GIRL_QUNZI].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				
				foreach(Transform child in girlClothObj[5].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				}
			}else{
				// Every other outfit number, 20 included, lands here and keeps slot 2,
				// girl_clothes_4, coloured with materials[6], _04.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=2){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_A_duanku);
				destory(yuanjian_A_toushi);
				destory(yuanjian_A_body);
				destory(commonObj[GIRL_B_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_QUNZI]);
				
				yuanjian_A_hair1.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair2.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair3.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				yuanjian_A_hair4.GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_A_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[1];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				// Legs take materials[7], _05, and the boots materials[11], _09. The A body is
				// hidden, so slot 2 carries the outfit colour.
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_XUEZI_R].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonObj[GIRL_XUEZI_L].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				
				// Unlike the slot passes above, this one walks every active descendant of slot 2,
				// root included, and skips objects without a SkinnedMeshRenderer, so nested pieces
				// are coloured too.
				foreach(Transform child in girlClothObj[2].GetComponentsInChildren<Transform>()){
					if(child.gameObject.GetComponent<SkinnedMeshRenderer>()!=null){
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material = materials[6];
					}
				}
			}
		}
		
		//=========================================change girl last_female
		if(sex == 3){	//女
			// Variant 3 always hides the A hair, head ornament and shorts. Its own hair is the B
			// hair, coloured with materials[2], "girl_B_head".
			destory(yuanjian_A_hair4);
			destory(yuanjian_A_hair3);
			destory(yuanjian_A_hair2);
			destory(yuanjian_A_hair1);
			destory(yuanjian_A_toushi);
			destory(yuanjian_A_duanku);
			// Same downward shift as variant 2: displayCloth(3, 11) gives 10 and displayCloth(3,
			// 21) gives 20.
			index--;
			// Outfits 10, 17, 18 and 20 remove the A body and keep the B body for now. Every other
			// number, including values below 10 and above 20, removes the B body instead. Outfits
			// 17, 18 and the final else also remove yuanjian_B_body later, so for 17, 18 and 20
			// neither body shows.
			if((index == 10)||(index == 17)||(index == 18) || (index ==20)){
				destory(yuanjian_A_body);
			}else{
				destory(yuanjian_B_body);
			}
			
			// Base outfit on the B model. Its body, shoes and trousers take materials[14], and the shared
			// hand, legs and shoes are hidden.
			if(index == 10){
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_LEG_L]);
				destory(commonObj[GIRL_LEG_R]);
				destory(commonObj[GIRL_HAND]);
				
				yuanjian_B_body.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				yuanjian_B_shoe_r.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				yuanjian_B_shoe_l.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				yuanjian_B_kuzi.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_R];
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
			}else if(index == 11 || index == 12){
				// Outfits 11 and 12 remove the B body, trousers and shoes and dress the A body
				// with the B hair and head. Unlike variant 2, both numbers remove the three bows,
				// and outfit 12 colours the rest in materials[7].
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(yuanjian_B_body);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				
				if(index == 11){
					yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
					yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
					commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
					commonObj[GIRL_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[4];
					commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
					commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[11];
					commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[11];
					commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				}else{
					yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[7];
					yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
					commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
					commonObj[GIRL_DUANKU].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
					commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
					commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				}
			}else if(index == GIRL_XUEZI_L){
				// Outfit 13 matches variant 2's version except that the B hair and head with
				// materials[2] replace the A hair and head. The B trousers and shoes go and the B
				// body was removed above.
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[10];
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_QUNZI].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[10];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
			}else if(index == GIRL_XUEZI_R){
				// Outfit 14 keeps slot 4 (GIRL_HUDIEJIE1) as in variant 2. Body, skirt, legs and
				// the slot's direct children take materials[9], and the head parts come from the B
				// set.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=GIRL_HUDIEJIE1){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[9];
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_QUNZI].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[9];
				
				foreach(Transform child in girlClothObj[GIRL_HUDIEJIE1].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[9];
				}
			}else if(index == GIRL_GLOVES){
				// Outfit 15 keeps slot 3, girl_clothes_6. The A body, trousers and shoes take
				// materials[8], and the legs are hidden.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=3){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_LEG_L]);
				destory(commonObj[GIRL_LEG_R]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[8];
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				
				foreach(Transform child in girlClothObj[3].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[8];
				}
			}else if(index == commonNum){
				// Unlike variant 2's outfit 16, which keeps the bows in materials[11], this
				// version removes them along with the shorts. It keeps the A body in materials[11]
				// and the trousers and shoes in materials[8].
				for(int i=0;i<girlCloth1Num;i++){
					destory(girlClothObj[i]);
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_LEG_L]);
				destory(commonObj[GIRL_LEG_R]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[11];
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_KUZI].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_R].GetComponent<SkinnedMeshRenderer>().material = materials[8];
				commonObj[GIRL_SHOE_L].GetComponent<SkinnedMeshRenderer>().material = materials[8];
			}else if(index == 17){
				// No body shows here, since the A body went above and the B body goes in this
				// branch. Slot 1 and the legs take materials[5].
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=1){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(yuanjian_B_body);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_XUEZI_R]);
				destory(commonObj[GIRL_XUEZI_L]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[5];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[5];
				
				foreach(Transform child in girlClothObj[1].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[5];
				}
			}else if(index == 18){
				// The B hair is removed as well, so the B head part is the only head piece left.
				// The legs, boots and slot 0 take materials[3].
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=GIRL_A_HEAD){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(yuanjian_B_body);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_QUNZI]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				destory(yuanjian_B_hair);
				
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonObj[GIRL_XUEZI_R].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				commonObj[GIRL_XUEZI_L].GetComponent<SkinnedMeshRenderer>().material = materials[3];
				
				
				foreach(Transform child in girlClothObj[GIRL_A_HEAD].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[3];
				}
			}else if(index == 19){
				// Unlike variant 2's outfit 19, the hand is hidden too. The A body stays and takes
				// materials[12] with the boots, skirt and slot 5 pieces.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=5){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(yuanjian_B_body);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_HAND]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				
				yuanjian_A_body.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_XUEZI_R].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonObj[GIRL_XUEZI_L].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				commonObj[GIRL_QUNZI].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				
				foreach(Transform child in girlClothObj[5].GetComponentInChildren<Transform>()){
					child.GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_SHOE_R];
				}
			}else{
				// Catch-all as in variant 2, keeping slot 2 with materials[6]. Both bodies are
				// hidden on this path, since the B body is removed here whichever body was removed
				// above.
				for(int i=0;i<girlCloth1Num;i++){
					if(i!=2){
						destory(girlClothObj[i]);
					}
				}
				
				destory(yuanjian_B_kuzi);
				destory(yuanjian_B_shoe_l);
				destory(yuanjian_B_shoe_r);
				destory(yuanjian_B_body);
				destory(commonObj[GIRL_A_HEAD]);
				destory(commonObj[GIRL_HUDIEJIE1]);
				destory(commonObj[GIRL_HUDIEJIE2]);
				destory(commonObj[GIRL_HUDIEJIE3]);
				destory(commonObj[GIRL_DUANKU]);
				destory(commonObj[GIRL_SHOE_R]);
				destory(commonObj[GIRL_SHOE_L]);
				destory(commonObj[GIRL_KUZI]);
				destory(commonObj[GIRL_QUNZI]);
				
				yuanjian_B_hair.GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_B_HEAD].GetComponent<SkinnedMeshRenderer>().material = materials[2];
				commonObj[GIRL_HAND].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_XUEZI_L];
				commonObj[GIRL_GLOVES].GetComponent<SkinnedMeshRenderer>().material = materials[GIRL_GLOVES];
				commonObj[GIRL_LEG_L].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_LEG_R].GetComponent<SkinnedMeshRenderer>().material = materials[7];
				commonObj[GIRL_XUEZI_R].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				commonObj[GIRL_XUEZI_L].GetComponent<SkinnedMeshRenderer>().material = materials[11];
				
				foreach(Transform child in girlClothObj[2].GetComponentsInChildren<Transform>()){
					if(child.gameObject.GetComponent<SkinnedMeshRenderer>()!=null){
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material = materials[6];
					}
				}
			}
		}
		// Loads the texture for the current glove index onto materials[15] before the per-renderer
		// pass. For example a nowGloveIndex of 2 loads Gaming/Texture/Gloves/ShouTao2. The same
		// path form is used inside the pass for glove materials found on renderers.
		GameData.getNowGloveIndex();
		materials[GIRL_GLOVES].mainTexture = Resources.Load("Gaming/Texture/Gloves/ShouTao"+GameData.nowGloveIndex) as Texture;
		// GetComponentsInChildren skips inactive objects, so parts hidden in scene 3 are not
		// retextured, and destroyed parts are already gone from the hierarchy. Reading materials
		// on a renderer gives it instanced copies whose names end in " (Instance)", so each
		// visible part ends up with its own material objects.
		foreach(Transform child in girl.GetComponentsInChildren<Transform>()){
			if(child.GetComponent<SkinnedMeshRenderer>()!=null){
				for (int i=0;i<child.GetComponent<SkinnedMeshRenderer>().materials.Length;i++){
					Material material = child.GetComponent<SkinnedMeshRenderer>().materials[i];
					string materialName = string.Empty;
					// The suffix " (Instance)" is 11 characters long, and this branch strips it.
					// For example "girl_boy_HuanZhuang_05 (Instance)" becomes
					// "girl_boy_HuanZhuang_05", which then names the texture
					// Gaming/Texture/Cloth/girl_boy_HuanZhuang_05. A name without "tance" is used
					// unchanged.
					if(material.name.Contains("tance")){
						materialName = material.name.Substring(0,material.name.Length - 11);
					}else{
						materialName = material.name;
					}
					// A material whose stripped name contains "shoutao" becomes the new
					// materials[15], so later displayGlove calls retexture the instance that is
					// actually drawn. If several such materials are found, the last one visited
					// stays. Every other material needs a texture with exactly its name under
					// Gaming/Texture/Cloth/. Resources.Load returns null otherwise, and the main
					// texture is then cleared.
					if(materialName.Contains("shoutao")){
						materials[GIRL_GLOVES] = material;
						GameData.getNowGloveIndex();
						material.mainTexture = Resources.Load("Gaming/Texture/Gloves/ShouTao"+GameData.nowGloveIndex) as Texture;
					}else{
						material.mainTexture = Resources.Load("Gaming/Texture/Cloth/"+materialName) as Texture;
					}
				}
			}
		}
		
	}
	
	//destory Material
	public void destoryMaterial(){
		// Works from this component's own object, not from girl, and reaches only active parts. It
		// clears the main texture of each part's material.
		foreach(Transform child in this.GetComponentsInChildren<Transform>()){
			if(child.GetComponent<SkinnedMeshRenderer>()!=null){
				// Reading material returns this renderer's instanced copy, creating one if needed.
				// Only the textures of those copies are cleared, which includes a glove instance
				// that materials[15] may hold after displayGirl1Cloth.
				Material material = child.GetComponent<SkinnedMeshRenderer>().material;
				material.mainTexture = null;
			}
		}
	}
}
