/*
 * Turns the end of a hole or challenge into persisted progress, and also records equipment
 * purchases and achievement counters. resultPlayerAnimation picks the win or fail animation, and
 * result grades the stroke count against par, updates star, best-score and unlock records, then
 * calls getExp and getGold. Most progress lives in static counters on AchievementName and
 * GameData, and each change is written straight away with FileStorage.setInt. Call order matters:
 * in championship mode getExp runs setChampionDetail, which sets GameData.ai1 and ai2 for getGold
 * to read. In modes 6 and 7, getExp sets the score that getGold then checks.
 */
using UnityEngine;

/// <summary>
/// 成就设置类
/// </summary>
public class CT_Achievement : MonoBehaviour {

	/// <summary>
	/// ct_player receives Win or Faild, ct_result supplies the stroke count used for rewards,
	/// ct_champion receives completeChampionShip and answers getAllHoleMessage, and ct_random draws
	/// the AI stroke offsets.
	/// </summary>
	public CT_Player ct_player;
	public CT_Result ct_result;
	public CT_Champion ct_champion;
	public CT_Random ct_random;
	/// <summary>
	/// Zero-based copies of SceneMessage.sceneBigIndex and sceneSmallIndex. They are refreshed at
	/// the top of resultPlayerAnimation and result, and lockNextCourt and setBarCountMessage(int)
	/// read them without refreshing, so they must run after one of those two.
	/// </summary>
	private int bigIndex;
	private int smallIndex;
	/// <summary>
	/// Recomputed on each getGold call, which first resets the crystal count to 0, so modes that
	/// pay only gold leave it at 0 before the bonus is applied.
	/// </summary>
	public int getGoldCount;//获取的金币数
	public int getCrashCount;//获取的水晶数
	public int getExpCount;//获取的经验数
	/// <summary>
	/// Set only by setBarCountMessage(int): the stars from the stored best score and from this
	/// round, before the best is overwritten.
	/// </summary>
	public int oldStarCount;//以前获取的星星数
	public int newStarCount;//新获取的星星数
	/// <summary>
	/// Set only in mode 1; in other modes it keeps the value from the last mode-1 result.
	/// </summary>
	public ResultState g_rState;
	
	/// <summary>
	/// 球员动画设置
	/// </summary>
	/// <param name="hitCount"></param>
	public void resultPlayerAnimation(int hitCount)
	{
		// Scene indices are one-based and the par table is zero-based, so both are shifted down by
		// one.
		bigIndex = SceneMessage.sceneBigIndex-1;
		smallIndex = SceneMessage.sceneSmallIndex-1;
		bool winJudge = true;
		// Each mode has its own fail rule and winJudge starts as true, so mode 2 always plays the
		// win animation.
		if(GameData.PLAY_MODE==3){
			if(CT_Aerial.hitCount>CT_Aerial.allHitCount){
				winJudge = false;
			}
		}else if(GameData.PLAY_MODE==5){
			if(!CT_AirDrop.isReach){
				winJudge = false;
			}else{
				// Reaching the target in mode 5 also increments the "one_count" achievement
				// counter.
				setBarCountMessage("one_count");
			}
		}else if(GameData.PLAY_MODE==6){
			if(!CT_ParabolaMaster.isReach){
				winJudge = false;
			}else if(CT_ParabolaMaster.getStar==1){
				if(CT_ParabolaMaster.trueDis>CT_ParabolaMaster.dis[2]){
					winJudge = false;
				}
			}else if(CT_ParabolaMaster.getStar==2){
				if(CT_ParabolaMaster.trueDis>CT_ParabolaMaster.dis[1]){
					winJudge = false;
				}
			}else{
				if(CT_ParabolaMaster.trueDis>CT_ParabolaMaster.dis[0]){
					winJudge = false;
				}
			}
		}else if(GameData.PLAY_MODE==7){
			if(!CT_TargetPractice.isReach){
				// A miss sets trueDis to 1000 before the same limit test. getExp later reuses this
				// value when it decides the score.
				CT_TargetPractice.trueDis = 1000;
			}
			if(CT_TargetPractice.getStar==1){
				if(CT_TargetPractice.trueDis>CT_TargetPractice.dis[2]){
					winJudge = false;
				}
			}else if(CT_TargetPractice.getStar==2){
				if(CT_TargetPractice.trueDis>CT_TargetPractice.dis[1]){
					winJudge = false;
				}
			}else{
				if(CT_TargetPractice.trueDis>CT_TargetPractice.dis[0]){
					winJudge =false;
				}
			}
		}else if(GameData.PLAY_MODE!=2){
			// For every other mode except 2, the result fails only when strokes exceed par. For
			// example, par 4 with 5 strokes gives 4-5 < 0, so Faild runs.
			int standardCount = SceneMessage.sceneStandardBar[bigIndex, smallIndex];
			if(standardCount-hitCount<0){
				winJudge = false;
			}
		}
		if(winJudge){
			ct_player.Win();
		}else{
			ct_player.Faild();
		}
	}
	
	/// <summary>
	/// 结果设置
	/// </summary>
	/// <param name="hitCount"></param>
	public void result(int hitCount)
	{
		bigIndex = SceneMessage.sceneBigIndex -1;
		smallIndex = SceneMessage.sceneSmallIndex-1;
		int standardCount = SceneMessage.sceneStandardBar[bigIndex, smallIndex];
		// Only mode 1 grades the hole and updates the star counters, unlock and best-score
		// records. Teach mode still gets the grade but skips the rewards below.
		if(GameData.PLAY_MODE==1){
			// The difference is par minus strokes. For example, par 5 in 2 strokes gives 3, which
			// is doubleEagle but is counted under the "eagle" star counter. A difference of 2 is
			// eagle, 1 is bird, and 0 is standard. These four branches also unlock the next hole
			// through setGetStarCountMessage.
			if(standardCount-hitCount>2){
				g_rState = ResultState.doubleEagle;
				setGetStarCountMessage("eagle");
			}else if(standardCount-hitCount == 2){
				g_rState = ResultState.eagle;
				setGetStarCountMessage("eagle");
			}else if(standardCount-hitCount == 1){
				g_rState = ResultState.bird;
				setGetStarCountMessage("bird");
			}else if(standardCount==hitCount){
				g_rState = ResultState.standard;
				setGetStarCountMessage("standard");
			}else if(hitCount-standardCount==1){
				g_rState = ResultState.lose;
				setBarCountMessage("lose");
			}else if(hitCount-standardCount==2){
				g_rState = ResultState.lose;
				setBarCountMessage("lose");
			}else{
				g_rState = ResultState.lose;
				setBarCountMessage("lose");
			}
			// A hole in one is counted in addition to its grade.
			if(hitCount==1){
				setBarCountMessage("one_count");//1杆入洞计数
			}
			// Updates the packed best score and star total for this hole.
			setBarCountMessage(hitCount);
		}
		// getExp must run before getGold. In mode 2 it fills GameData.ai1 and ai2, and in modes 6
		// and 7 it sets the score that getGold tests. Both use the score object's stroke count,
		// not the hitCount parameter.
		if(!GameData.isTeachMode){
			getExp(standardCount, ct_result.ct_score.hitCount);
			getGold(standardCount, ct_result.ct_score.hitCount);
		}
	}
	
	/// <summary>
	/// 获取金币
	/// </summary>
	/// <param name="standardCount"></param>
	/// <param name="hitCount"></param>
	public void getGold(int standardCount, int hitCount){
		// Crystals start at 0 and only championship tiers 5–6 add any.
		getCrashCount = 0;
		if(GameData.PLAY_MODE==1){
			if(hitCount<=standardCount){
				// With s = sceneSmallIndex, the result is 400 + 25(s−1) − (s+2)(s−1)/2. The
				// product is always even, so the division is exact. For example, s=1 gives 400 and
				// s=3 gives 400+50−5 = 445. An over-par hole pays a flat 10.
				getGoldCount = 400+25*(SceneMessage.sceneSmallIndex-1)-((SceneMessage.sceneSmallIndex+2)*(SceneMessage.sceneSmallIndex-1)/2);
			}else{
				getGoldCount = 10;
			}
			getGoldCount+=GameData.niceShotCount*10;
			// Nice shots add 10 each before doubling, and doubling applies at two or more under
			// par. For example, 445 with one nice shot gives 455, and then 910 at two under.
			if((standardCount-hitCount)>=2){
				getGoldCount = getGoldCount*2;
			}
		}else if(GameData.PLAY_MODE==2){
			bool isfull = false;
			float rmb = 0;
			// A championship is full when its complete count reaches 3 (indices 0–1), 5 (2–3) or 7
			// (every other index). The tier also sets the finishing-bonus multiplier to 1, 1.5 or
			// 2.
			if(GameData.championIndex>=0 && GameData.championIndex<=1){
				if(GameData.chamionMessage[GameData.championIndex].complete==3){
					isfull = true;
					rmb = 1;
				}
			}else if(GameData.championIndex>=2 && GameData.championIndex<=3){
				if(GameData.chamionMessage[GameData.championIndex].complete==5){
					isfull = true;
					rmb = 1.5f;
				}
			}else{
				if(GameData.chamionMessage[GameData.championIndex].complete==7){
					isfull = true;
					rmb = 2;
				}
			}
			// The per-hole pay compares the player's strokes with both AI scores. At or below both
			// pays 80, above both pays 30, and a split pays 50. Indices 5–6 pay 10, 1 or 5
			// crystals instead of gold.
			if(ct_result.ct_score.hitCount<=GameData.ai1 && ct_result.ct_score.hitCount<=GameData.ai2){
				getGoldCount = 80;
				if(GameData.championIndex>=5 && GameData.championIndex<=6){
					getGoldCount = 0;
					getCrashCount = 10;
				}
			}else if(ct_result.ct_score.hitCount>GameData.ai1 && ct_result.ct_score.hitCount>GameData.ai2){
				getGoldCount = 30;
				if(GameData.championIndex>=5 && GameData.championIndex<=6){
					getGoldCount = 0;
					getCrashCount = 1;
				}
			}else{
				getGoldCount = 50;
				if(GameData.championIndex>=5 && GameData.championIndex<=6){
					getGoldCount = 0;
					getCrashCount = 5;
				}
			}
			if(isfull){
				int index;
				int[] rank = ct_champion.getAllHoleMessage(GameData.championIndex);
				// When rank[0] is no greater than rank[1] and rank[2], the result is place 1,
				// which also increments the difficulty tier's cup counter. Above both gives place
				// 3, and anything else gives place 2.
				if(rank[0]<=rank[1] && rank[0]<=rank[2]){
					index = 1;
					if(GameData.championIndex>=0 && GameData.championIndex<=1){
						cup("easyChamCount");
					}else if(GameData.championIndex>=2 && GameData.championIndex<=3){
						cup("normalChamCount");
					}else{
						cup("hardChamCount");
					}
				}else if(rank[0]>rank[1] && rank[0]>rank[2]){
					index = 3;
				}else{
					index = 2;
				}
				// The finishing bonus is 500, 300 or 100 times the multiplier, with 100 taken off
				// a multiplier-2 first place. For example, place 2 at multiplier 1.5 adds 450, and
				// place 1 at multiplier 2 adds 900.
				if(index == 1){
					getGoldCount+=(int)(500*rmb);
					if(rmb==2){
						getGoldCount-=100;
					}
				}else if(index==2){
					getGoldCount+=(int)(300*rmb);
				}else{
					getGoldCount+=(int)(100*rmb);
				}
				// Tiers 5–6 replace all gold with a crystal bonus of 100, 30 or 5 by place.
				if(GameData.championIndex>=5 && GameData.championIndex<=6){
					if(index==1){
						getCrashCount+=100;
						getGoldCount = 0;
					}else if(index==2){
						getCrashCount+=30;
						getGoldCount = 0;
					}else{
						getCrashCount+=5;
						getGoldCount = 0;
					}
				}
			}
		}else if(GameData.PLAY_MODE==3){
			// Before the last hole, mode 3 pays 20 and clears the stars once the stroke limit is
			// exceeded.
			if(CT_Aerial.nowHoleIndex<CT_Aerial.allHoleIndex){
				getGoldCount = 20;
				if(CT_Aerial.hitCount>CT_Aerial.allHitCount){
					getGoldCount = 20;
					CT_Aerial.getStar = 0;
				}
			}else{
				if(CT_Aerial.hitCount>CT_Aerial.allHitCount){
					getGoldCount = 20;
				}else{
					if(CT_Aerial.getStar == 1){
						// On the last hole within the limit, pay is 80 per hole times 1, 2 or 4 by
						// stars. For example, 3 holes with 2 stars pays 480.
						getGoldCount = 80*CT_Aerial.allHoleIndex;
					}else if(CT_Aerial.getStar == 2){
						getGoldCount = (int)(80*CT_Aerial.allHoleIndex*2.0f);
					}else{
						getGoldCount = (int)(80*CT_Aerial.allHoleIndex*4.0f);
					}
					challengeAdd();
				}
			}
		}else if(GameData.PLAY_MODE==5){
			// Mode 5 pays 150, 300 or 450 by stars when the target is reached, and 10 otherwise.
			if(CT_AirDrop.isReach){
				if(CT_AirDrop.getStar == 1){
					getGoldCount = 150;
				}else if(CT_AirDrop.getStar == 2){
					getGoldCount = 300;
				}else{
					getGoldCount = 450;
				}
				challengeAdd();
			}else{
				getGoldCount = 10;
			}
		}else if(GameData.PLAY_MODE==7){
			// The score here was set earlier by getExp, so a score of 0 means the distance missed
			// the limit for the star count.
			if(CT_TargetPractice.score==0){
				getGoldCount = 10;
			}else{
				if(CT_TargetPractice.getStar==1){
					getGoldCount = 100;
				}else if(CT_TargetPractice.getStar==2){
					getGoldCount = 200;
				}else{
					getGoldCount = 300;
				}
				challengeAdd();	
			}
		}else{
			// This branch serves mode 6 and any mode not handled above.
			if(CT_ParabolaMaster.score==0){
				getGoldCount = 10;	
			}else{
				if(CT_ParabolaMaster.getStar==1){
					getGoldCount = 100;
				}else if(CT_ParabolaMaster.getStar==2){
					getGoldCount = 200;
				}else{
					getGoldCount = 300;
				}
				challengeAdd();
			}
		}
		// moreMoney adds a fraction of the total, truncated. For example, 0.5 on 455 adds 227,
		// giving 682. Crystals get the same bonus further down.
		getGoldCount+=(int)(GameData.moreMoney*getGoldCount);
		GameData.getGold = getGoldCount;
		AchievementName.nowGold+=getGoldCount;
		GameData.checkGold();
		FileStorage.setInt("nowGold", AchievementName.nowGold);
		// Gold and crystals are stored separately: each is added to its total, recorded in
		// GameData for display, checked and saved.
		getCrashCount+=(int)(GameData.moreMoney*getCrashCount);
		AchievementName.nowMoney+=getCrashCount;
		GameData.getMoney = getCrashCount;
		GameData.checkMoney();
		FileStorage.setInt("nowMoney", AchievementName.nowMoney);
	}
	
	/// <summary>
	/// 设置锦标赛结果
	/// </summary>
	public void setChampionDetail(){
		int ai1Bar = 0;
		int ai2Bar = 0;
		int standardBar = SceneMessage.sceneStandardBar[SceneMessage.sceneBigIndex-1, SceneMessage.sceneSmallIndex-1];
		if(GameData.championIndex>=0 && GameData.championIndex<=1){
			// AI strokes are a random offset plus par minus 2. The first argument selects the AI
			// and the second selects the difficulty tier: 0 for 0–1, 1 for 2–3, 2 for 4, and 3
			// otherwise.
			ai1Bar = ct_random.random(1,0)+standardBar-2;
			ai2Bar = ct_random.random(2,0)+standardBar-2;
		}else if(GameData.championIndex>=2 && GameData.championIndex<=3){
			ai1Bar = ct_random.random(1,1)+standardBar-2;
			ai2Bar = ct_random.random(2,1)+standardBar-2;
		}else if(GameData.championIndex==4){
			ai1Bar = ct_random.random(1,2)+standardBar-2;
			ai2Bar = ct_random.random(2,2)+standardBar-2;
		}else{
			ai1Bar = ct_random.random(1,3)+standardBar-2;
			ai2Bar = ct_random.random(2,3)+standardBar-2;
		}
		// aiDiff shifts both AI scores, and the clamp keeps them at 1 or more. For example, par 3
		// with offset 0 and aiDiff −1 gives 0, which is raised to 1.
		ai1Bar+=(int)GameData.aiDiff;
		ai2Bar+=(int)GameData.aiDiff;
		if(ai1Bar<1){
			ai1Bar = 1;
		}
		if(ai2Bar<1){
			ai2Bar = 1;
		}
		// These values are what getExp and getGold compare the player's strokes against.
		GameData.ai1 = ai1Bar;
		GameData.ai2 = ai2Bar;
		ct_champion.completeChampionShip(GameData.championIndex, ct_result.ct_score.hitCount, ai1Bar, ai2Bar);
	}
	
	/// <summary>
	/// 获取经验值
	/// </summary>
	/// <param name="standardCount"></param>
	/// <param name="hitCount"></param>
	public void getExp(int standardCount, int hitCount)
	{
		if(GameData.PLAY_MODE==1){
			// Level is halved with integer division. For example, level 10 on hole 3 gives 100−5+3
			// = 98 base. That pays 98 at par, 117 at one under, 147 at two under and 196 beyond.
			int baseExp = 100-AchievementName.nowLevel/2+SceneMessage.sceneSmallIndex;
			if(hitCount<=standardCount){
				if(hitCount==standardCount){
					getExpCount = baseExp;
				}else if((hitCount+1)==standardCount){
					getExpCount = (int)(1.2f*baseExp);
				}else if((hitCount+2)==standardCount){
					getExpCount = (int)(1.5F*baseExp);
				}else{
					getExpCount = 2*baseExp;
				}
				// Nice-shot bonus experience applies only at or under par; over par is a flat 25.
				getExpCount+=GameData.niceShotCount*10;
			}else{
				getExpCount = 25;
			}
		}else if(GameData.PLAY_MODE==2){
			// Runs first so that the AI scores compared below belong to this hole.
			setChampionDetail();
			int baseExp = 100-AchievementName.nowLevel/2+SceneMessage.sceneSmallIndex;
			// The base is scaled by 0.8, then by 1.2, 1.0 or 0.8 depending on the comparison. For
			// example, 98 becomes 78, which gives 93, 78 or 62.
			baseExp = (int)(baseExp*(0.8f));
			if(ct_result.ct_score.hitCount<=GameData.ai1 && ct_result.ct_score.hitCount<=GameData.ai2){
				getExpCount = (int)(baseExp*1.2f);
			}else if(ct_result.ct_score.hitCount>GameData.ai1 && ct_result.ct_score.hitCount>GameData.ai2){
				getExpCount = (int)(baseExp*1.0f);
			}else{
				getExpCount = (int)(baseExp*0.8f);
			}
		}else{
			// Challenge modes use 80 minus half the level as their base.
			int exp = 80-AchievementName.nowLevel/2;
			if(GameData.PLAY_MODE==3){
				if(CT_Aerial.nowHoleIndex<CT_Aerial.allHoleIndex){
					getExpCount = 20;
					if(CT_Aerial.hitCount>CT_Aerial.allHitCount){
						getExpCount = 20;
						CT_Aerial.getStar = 0;
					}
				}else{
					if(CT_Aerial.hitCount>CT_Aerial.allHitCount){
						getExpCount = 20;
						CT_Aerial.getStar = 0;
					}else{
						getExpCount = exp*CT_Aerial.allHoleIndex;
						// On the last hole within the limit, experience is the base times the hole
						// count, doubled for 2 stars and quadrupled for 3.
						if(CT_Aerial.getStar==2){
							getExpCount = 2*getExpCount;
						}else if(CT_Aerial.getStar==3){
							getExpCount = 4*getExpCount;
						}
					}
					// Adds this challenge's stars to the total only on the last hole. A failed run
					// adds 0 because getStar was cleared.
					setStar(CT_Aerial.getStar);
				}
			}else if(GameData.PLAY_MODE==5){
				if(CT_AirDrop.isReach){
					if(CT_AirDrop.getStar==1){
						// The three star levels give 1.5, 2.25 and 3 times the base. A miss pays
						// 10 and clears the stars, so setStar then adds nothing.
						getExpCount = (int)(1.5f*exp);
					}else if(CT_AirDrop.getStar==2){
						getExpCount = (int)(1.5f*exp*1.5f);
					}else{
						getExpCount = (int)(exp*2*1.5f);
					}
				}else{
					getExpCount = 10;
					CT_AirDrop.getStar = 0;
				}
				setStar(CT_AirDrop.getStar);
			}else if(GameData.PLAY_MODE==6){
				// Sets the score: 0 on a miss (trueDis forced to 1000), otherwise the star count
				// when trueDis is within that star's limit, and 0 when it is not. getGold reads
				// this score afterwards.
				if(!CT_ParabolaMaster.isReach){
					CT_ParabolaMaster.score = 0;
					CT_ParabolaMaster.trueDis = 1000;
				}else if(CT_ParabolaMaster.getStar==1){
					if(CT_ParabolaMaster.trueDis<=CT_ParabolaMaster.dis[2]){
						CT_ParabolaMaster.score = 1;
					}else{
						CT_ParabolaMaster.score = 0;
					}
				}else if(CT_ParabolaMaster.getStar==2){
					if(CT_ParabolaMaster.trueDis<=CT_ParabolaMaster.dis[1]){
						CT_ParabolaMaster.score = 2;
					}else{
						CT_ParabolaMaster.score = 0;
					}
				}else{
					if(CT_ParabolaMaster.trueDis<=CT_ParabolaMaster.dis[0]){
						CT_ParabolaMaster.score = 3;
					}else{
						CT_ParabolaMaster.score = 0;
					}
				}
				// A zero score pays 10 and clears the stars. Otherwise pay is 1, 1.5 or 2 times
				// the base by stars.
				if(CT_ParabolaMaster.score==0){
					getExpCount = 10;
					CT_ParabolaMaster.getStar = 0;
				}else{
					if(CT_ParabolaMaster.getStar==1){
						getExpCount = exp;
					}else if(CT_ParabolaMaster.getStar==2){
						getExpCount = (int)(exp*1.5f);
					}else{
						getExpCount = exp*2;
					}
				}
				setStar(CT_ParabolaMaster.getStar);
			}else{
				// This branch serves mode 7 and any other mode. A miss was already turned into
				// trueDis = 1000 by resultPlayerAnimation.
				if(CT_TargetPractice.getStar==1){
					if(CT_TargetPractice.trueDis<=CT_TargetPractice.dis[2]){
						CT_TargetPractice.score = 1;
					}else{
						CT_TargetPractice.score = 0;
					}
				}else if(CT_TargetPractice.getStar==2){
					if(CT_TargetPractice.trueDis<=CT_TargetPractice.dis[1]){
						CT_TargetPractice.score = 2;
					}else{
						CT_TargetPractice.score = 0;
					}
				}else{
					if(CT_TargetPractice.trueDis<=CT_TargetPractice.dis[0]){
						CT_TargetPractice.score = 3;
					}else{
						CT_TargetPractice.score = 0;
					}
				}
				if(CT_TargetPractice.score==0){
					getExpCount = 10;
					CT_TargetPractice.getStar = 0;
				}else{
					if(CT_TargetPractice.getStar==1){
						getExpCount = exp;
					}else if(CT_TargetPractice.getStar==2){
						getExpCount = (int)(exp*1.5f);
					}else{
						getExpCount = exp*2;
					}
				}
				setStar(CT_TargetPractice.getStar);
			}
		}
		// moreExp adds a truncated fraction of the experience, the same way moreMoney does for
		// gold.
		getExpCount+=(int)(GameData.moreExp*getExpCount);
		GameData.getExp = getExpCount;
		// getSkillPoint receives the old and new totals, so it must be called before nowExperience
		// is increased.
		GameData.getSkillPoint(AchievementName.nowExperience, AchievementName.nowExperience+getExpCount);
		AchievementName.nowExperience+=getExpCount;
		
		FileStorage.setInt("nowExperience", AchievementName.nowExperience);
	}
	
	/// <summary>
	/// 保存比杆制比赛的结果
	/// </summary>
	/// <param name="s"></param>
	private void setBarCountMessage(string s)
	{
		int oldCount = 0;
		int newCount = 0;
		// The key names both the counter and the FileStorage entry. For each known key, oldCount
		// ends as the incremented total and newCount as the previous one, so
		// checkIsReachAchievement receives previous first, then new.
		switch(s)
		{
		case "doubleEagleCount":
			// The doubleEagleCount case also unlocks the next hole.
			lockNextCourt();
			oldCount = AchievementName.doubleEagleCount;
			newCount = oldCount;
			oldCount++;
			AchievementName.doubleEagleCount = oldCount;
			break;
		case "one_count":
			oldCount = AchievementName.oneCount;
			newCount = oldCount;
			oldCount++;
			AchievementName.oneCount = oldCount;
			break;
		case "lose":
			oldCount = AchievementName.loseCount;
			newCount = oldCount;
			oldCount++;
			AchievementName.loseCount = oldCount;
			break;	
		}
		FileStorage.setInt(s, oldCount);
		AchievementName.checkIsReachAchievement(newCount, oldCount, s);
		checkIsReach();
	}
	
	/// <summary>
	/// 得到BarCount
	/// </summary>
	/// <param name="s"></param>
	private void setGetStarCountMessage(string s)
	{
		// Called only for par or better, so those grades unlock the next hole in this course.
		lockNextCourt();
		int getStar = AchievementName.getStarCount;
		int nowCount = 0;
		int newCount = 0;
		switch(s)
		{
		case "bird":
			// One stored int holds three grade counters. Each is read and written with
			// GameData.getCount and setCount, using the width and offset pairs 10/12 for bird,
			// 12/0 for standard and 10/22 for eagle.
			nowCount = GameData.getCount(getStar, 10, 12);
			newCount = nowCount;
			// A counter at 2^n−1, where n is its width (1023 for bird and eagle, 4095 for
			// standard), is left as it is instead of being incremented.
			if(nowCount==(Mathf.Pow(2,10)-1)){
				
			}else{
				nowCount++;
				getStar = GameData.setCount(nowCount, getStar, 10, 12);
			}
			break;
		case "standard":
			nowCount = GameData.getCount(getStar, 12, 0);
			newCount = nowCount;
			if(nowCount==(Mathf.Pow(2,12)-1)){
				
			}else{
				nowCount++;
				getStar = GameData.setCount(nowCount, getStar, 12, 0);
			}
			break;
		case "eagle":
			nowCount = GameData.getCount(getStar, 10, 22);
			newCount = nowCount;
			if(nowCount==(Mathf.Pow(2,10)-1)){
				
			}else{
				nowCount++;
				getStar = GameData.setCount(nowCount,getStar, 10, 22);
			}
			break;	
		}
		// The achievement check gets the previous value and the new one. When the counter is full
		// these are equal.
		AchievementName.checkIsReachAchievement(newCount, nowCount, s);
		FileStorage.setInt(AchievementName.GET_STAR, getStar);
		AchievementName.getStarCount = getStar;
		checkIsReach();
	}
	
	/// <summary>
	/// 成功锁定次一关卡
	/// </summary>
	private void lockNextCourt()
	{
		// courtLock[bigIndex] holds unlocked holes as contiguous low bits. Only when this hole is
		// the highest unlocked one is the next bit added. For example, smallIndex 2 with mask 7
		// becomes 15. Hole 17 never extends the mask, and replaying an earlier hole changes
		// nothing.
		int smallStandard = (int)Mathf.Pow(2, smallIndex+1)-1;
		if(smallStandard==AchievementName.courtLock[bigIndex] && smallIndex!=17){
			smallStandard = (int)Mathf.Pow(2, smallIndex+2)-1;
			AchievementName.courtLock[bigIndex] = smallStandard;
			FileStorage.setInt(AchievementName.courtLockStr[bigIndex], AchievementName.courtLock[bigIndex]);
		}
	}
	
	/// <summary>
	/// 设置比杆制结果
	/// </summary>
	/// <param name="hitCount"></param>
	private void setBarCountMessage(int hitCount)
	{
		int propertyIndex = 0;
		// Each course keeps three ints of best scores, for holes 0–5, 6–11 and 12–17, stored at
		// bigIndex*3 + group.
		if(smallIndex<6){
			propertyIndex = 0;
		}else if(smallIndex<12){
			propertyIndex = 1;
		}else{
			propertyIndex = 2;
		}
		// The 4-bit slot for this hole holds a stroke value, where 0 means no record.
		int bestCount = AchievementName.bestBarInt[bigIndex*3+propertyIndex];
		int oldCount = bestCount;
		bestCount = parseBestBarCount(bestCount, smallIndex);
		oldStarCount = getStar(SceneMessage.sceneStandardBar[bigIndex, smallIndex], bestCount);
		newStarCount = getOwnStar(SceneMessage.sceneStandardBar[bigIndex, smallIndex], hitCount);
		// The stored value is derived from stars, not real strokes: par minus stars plus 1. For
		// example, par 4 gives 5, 4, 3 or 2 for 0 to 3 stars, and getStar maps each value back to
		// the same stars.
		hitCount = SceneMessage.sceneStandardBar[bigIndex, smallIndex]-newStarCount+1;
		// When the new value is no lower than an existing best, nothing is saved. A lower value
		// means more stars, and only the difference is added to the star total.
		if(hitCount>=bestCount && bestCount!=0){
			return;
		}else if(newStarCount>oldStarCount){
			setStar((newStarCount-oldStarCount));
		}
		// Only this hole's 4-bit slot is replaced. The other five holes in the int keep their
		// values.
		bestCount = combineBestBarCount(hitCount, smallIndex, oldCount);
		FileStorage.setInt(AchievementName.bestBarStr[bigIndex*3+propertyIndex], bestCount);
		AchievementName.bestBarInt[bigIndex*3+propertyIndex] = bestCount;
	}
	
	/// <summary>
	/// 获取星星数
	/// </summary>
	/// <param name="standardBarCount"></param>
	/// <param name="hitCount"></param>
	/// <returns></returns>
	private int getOwnStar(int standardBarCount, int hitCount)
	{
		// Over par gives 0 stars. Par gives 1, or 2 when the round was all perfect. Under par
		// gives 2, or 3 when all perfect.
		if(standardBarCount<hitCount){
			return 0;
		}else if(standardBarCount==hitCount){
			if(GameData.isAllPerfect){
				return 2;
			}else{
				return 1;
			}
		}else{
			if(GameData.isAllPerfect){
				return 3;
			}else{
				return 2;
			}
		}
	}
	
	/// <summary>
	/// 获取星星数
	/// </summary>
	/// <param name="standardBarCount"></param>
	/// <param name="hitCount"></param>
	/// <returns></returns>
	private int getStar(int standardBarCount, int hitCount)
	{
		// Reads stars from a stored stroke value: 0 (no record) or over par gives 0, par gives 1,
		// one under gives 2, and anything lower gives 3.
		if(hitCount==0){
			return 0;
		}else if(standardBarCount<hitCount){
			return 0;
		}else if(standardBarCount==hitCount){
			return 1;
		}else if((standardBarCount-1)==hitCount){
			return 2;
		}else{
			return 3;
		}
	}

	/// <summary>
	/// 设置星星数
	/// </summary>
	/// <param name="starCount"></param>
	private void setStar(int starCount)
	{
		// Adds to the saved total star count under "star". Callers pass a gain, not an absolute
		// value.
		int oldStar = AchievementName.starCount;
		oldStar+=starCount;
		FileStorage.setInt("star", oldStar);
		AchievementName.starCount = oldStar;
	}
	
	/// <summary>
	/// 转化记录
	/// </summary>
	/// <param name="bestBarCount"></param>
	/// <param name="smallIndex"></param>
	/// <returns></returns>
	private int parseBestBarCount(int bestBarCount, int smallIndex){
		// The slot shift is 4 times the position within the group of six. For example, smallIndex
		// 8 shifts by 8, so a stored 0x0A30 yields (0x0A30 & 0x0F00) >> 8 = 10.
		int bitCount = 15;
		int bitSum = 4*(smallIndex%6);
		if(bitSum<0){
			bitSum = 0;
		}
		bitCount<<=bitSum;
		bitCount &= bestBarCount;
		bitCount>>=bitSum;
		return bitCount;
	}
	
	/// <summary>
	/// 结合记录
	/// </summary>
	/// <param name="bestBarCount"></param>
	/// <param name="smallIndex"></param>
	/// <param name="oldBestBarCount"></param>
	/// <returns></returns>
	private int combineBestBarCount(int bestBarCount, int smallIndex, int oldBestBarCount){
		// Clears this hole's 4 bits in the old int and ORs in the new value at the same shift. For
		// example, 0x0A30 with value 3 at smallIndex 8 becomes 0x0330. The value must fit in 4
		// bits or it would change the next slot.
		int bitCount = 15;
		int bitSum = 4*(smallIndex%6);
		if(bitSum<0){
			bitSum = 0;
		}
		bitCount<<=bitSum;
		bitCount = ~bitCount;
		bitCount&=oldBestBarCount;
		bestBarCount<<=bitSum;
		bestBarCount|=bitCount;
		return bestBarCount;
	}
	
	#region 球员道具检测
	
	/// <summary>
	/// 检测衣服是否购买
	/// </summary>
	/// <param name="sex"></param>
	/// <param name="cloth"></param>
	/// <returns></returns>
	public bool checkClothBuy(int sex, int cloth){
		// Ownership bits in propertyNowLock: clothes start at bit 4, with 11 bits per sex, and
		// cues start at bit 26.
		int standard = 1<<(4+sex*11+cloth);
		if((AchievementName.propertyNowLock&standard)==0){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 检测该类型衣服是否佩戴
	/// </summary>
	/// <param name="sex"></param>
	/// <param name="cloth"></param>
	/// <returns></returns>
	public bool checkClothNowUse(int sex, int cloth)
	{
		// clothNowSet keeps one mask per sex. setCloth stores a single bit there, so only one
		// cloth per sex reads as worn.
		int standard = 1<<(cloth);
		if((AchievementName.clothNowSet[sex]&standard)!=0){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// 球杆是否被购买
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public bool checkCueBuy(int index){
		// A bought cue is bit 26+index of propertyNowLock. The equipped cue in the next method is
		// bit 24+index of propertyNowSet.
		int standard = 1<<(26+index);
		if((AchievementName.propertyNowLock&standard)==0){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 球杆是否被装备
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public bool checkCueNowUse(int index)
	{
		int standard = 1<<(24+index);
		if((AchievementName.propertyNowSet&standard)==0){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 该手套是否已被购买
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public bool checkGloveBuy(int index)
	{
		// Owned gloves accumulate as bits in gloves. nowGloves holds only the bit of the glove set
		// by setGloves.
		int standard = 1<<index;
		if((AchievementName.gloves&standard)==0){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// 该手套是否被使用
	/// </summary>
	/// <param name="index"></param>
	/// <returns></returns>
	public bool checkGloveIsUse(int index)
	{
		int standard = 1<<index;
		if((AchievementName.nowGloves&standard)==0){
			return false;
		}
		return true;
	}
	
	#endregion

	#region 球员购置道具设置
	
	/// <summary>
	/// 换装
	/// </summary>
	/// <param name="s"></param>
	/// <param name="sex"></param>
	/// <param name="cloth"></param>
	/// <param name="cue"></param>
	/// <param name="first"></param>
	public void nowLockSet(string s, int sex, int cloth, int cue, bool first)
	{
		// With first set, the call returns before any state is changed or saved.
		if(first){
			return;
		}
		switch(s)
		{
		case "sex":
			AchievementName.propertyNowSet = setSex(AchievementName.propertyNowSet, sex);
			break;
		case "cloth":
			// The cloth case writes clothNowSet directly and leaves propertyNowSet unchanged,
			// though it is still saved below.
			setCloth(AchievementName.propertyNowSet, sex, cloth);
			break;
		case "cue":
			AchievementName.propertyNowSet = setCue(AchievementName.propertyNowSet, cue);
			break;
		}
		FileStorage.setInt("nowClothSet", AchievementName.propertyNowSet);
	}
	
	/// <summary>
	/// 设置性别
	/// </summary>
	/// <param name="clothNow"></param>
	/// <param name="sex"></param>
	/// <returns></returns>
	private int setSex(int clothNow, int sex)
	{
		// Stores 2^sex into the 4-bit field at offset 0.
		return GameData.setCount((int)Mathf.Pow(2, sex), clothNow, 4, 0);
	}
	
	/// <summary>
	/// 设置衣服
	/// </summary>
	/// <param name="clothNow"></param>
	/// <param name="sex"></param>
	/// <param name="cloth"></param>
	private void setCloth(int clothNow, int sex, int cloth)
	{
		int stand = 1<<cloth;
		AchievementName.clothNowSet[sex] = stand;
		FileStorage.setInt(AchievementName.CLOTH_NOW_SET[sex], AchievementName.clothNowSet[sex]);
	}
	
	/// <summary>
	/// 设置手套
	/// </summary>
	/// <param name="gloveIndex"></param>
	public void setGloves(int gloveIndex)
	{
		// Replaces the equipped glove mask with a single bit, so only one glove is in use at a
		// time.
		int standard = 1<<gloveIndex;
		AchievementName.nowGloves = standard;
		FileStorage.setInt("nowGloves", AchievementName.nowGloves);
	}
	
	/// <summary>
	/// 设置球杆
	/// </summary>
	/// <param name="clothNow"></param>
	/// <param name="cue"></param>
	/// <returns></returns>
	private int setCue(int clothNow, int cue)
	{
		int cueX = 0;
		// The one-hot cue bit goes into the 5-bit field at offset 24, which replaces any
		// previously equipped cue.
		int stand = 1<<cue;
		cueX = stand;
		cueX = GameData.setCount(cueX, clothNow, 5, 24);
		return cueX;
	}
	#endregion

	#region 球员购置道具
	
	/// <summary>
	/// 购买手套
	/// </summary>
	/// <param name="gloveIndex"></param>
	public void lockGloveType(int gloveIndex)
	{
		// Counts are taken before the purchase so that the achievement check sees the step from
		// old to old+1.
		int oldCount = GameData.getCueLockCount();
		int newCount = oldCount+1;
		lockGlove(gloveIndex);
		AchievementName.checkIsReachAchievement(oldCount, newCount, "cue");
	}
	
	/// <summary>
	/// 购买道具
	/// </summary>
	/// <param name="s"></param>
	/// <param name="sex"></param>
	/// <param name="cloth"></param>
	/// <param name="cue"></param>
	public void lockType(string s, int sex, int cloth, int cue)
	{
		int oldCount = 0;
		int newCount = 0;
		switch(s)
		{
		// Buying a sex leaves both counts at 0, so its achievement check sees no change.
		case "sex":
			AchievementName.propertyNowLock = lockSex(AchievementName.propertyNowLock, sex);
			break;
		case "cloth":
			oldCount = GameData.getClothLockCount();
			newCount = oldCount+1;
			AchievementName.propertyNowLock = lockCloth(AchievementName.propertyNowLock, sex, cloth);
			break;
		case "cue":
			oldCount = GameData.getCueLockCount();
			newCount = oldCount+1;
			AchievementName.propertyNowLock = lockCue(AchievementName.propertyNowLock, cue);
			break;
		}
		// All three purchase kinds share the single "cloth" key, because they are bits of one int.
		FileStorage.setInt("cloth", AchievementName.propertyNowLock);
		AchievementName.checkIsReachAchievement(oldCount, newCount, s);
		checkIsReach();
	}
	
	/// <summary>
	/// 买手套
	/// </summary>
	/// <param name="gloveIndex"></param>
	private void lockGlove(int gloveIndex)
	{
		// Ownership bits are ORed in, so buying the same glove again changes nothing.
		int standard = 1<<gloveIndex;
		AchievementName.gloves |= standard;
		FileStorage.setInt("gloves", AchievementName.gloves);
	}
	
	/// <summary>
	/// 买性别
	/// </summary>
	/// <param name="clothNow"></param>
	/// <param name="sex"></param>
	/// <returns></returns>
	private int lockSex(int clothNow, int sex)
	{
		GameData.getSexCount();
		int standard = 1<<sex;
		AchievementName.sexCount|=standard;
		return GameData.setCount(AchievementName.sexCount, clothNow, 4, 0);
	}
	
	/// <summary>
	/// 买衣服
	/// </summary>
	/// <param name="clothNow"></param>
	/// <param name="sex"></param>
	/// <param name="cloth"></param>
	/// <returns></returns>
	private int lockCloth(int clothNow, int sex, int cloth)
	{
		GameData.getClothCount(sex);
		int standard = 1<<cloth;
		AchievementName.clothCount |= standard;
		// Sex values 0 and 1 write the 11-bit field at offset 4. Any other sex value writes it at
		// offset 15.
		if(sex==0 || sex==1){
			AchievementName.clothCount = GameData.setCount(AchievementName.clothCount, clothNow, 11, 4);
		}else{
			AchievementName.clothCount = GameData.setCount(AchievementName.clothCount, clothNow, 11, 15);
		}
		return AchievementName.clothCount;
	}
	
	/// <summary>
	/// 买球杆
	/// </summary>
	/// <param name="clothNow"></param>
	/// <param name="cue"></param>
	/// <returns></returns>
	private int lockCue(int clothNow, int cue)
	{
		GameData.getCueCount();
		int standard = 1<<cue;
		// The owned-cue mask is written into the 5-bit field at offset 26 of the ownership int.
		AchievementName.cueCount|=standard;
		AchievementName.cueCount = GameData.setCount(AchievementName.cueCount, clothNow, 5, 26);
		return AchievementName.cueCount;
	}
	#endregion
	
	#region 成就设置
	
	/// <summary>
	/// 击球次数成就
	/// </summary>
	public void hitAdd()
	{
		// Each counter method follows the same pattern: keep the old value, increment, save under
		// the counter's key, pass old and new to checkIsReachAchievement, then rescan with
		// checkIsReach.
		int oldCount = AchievementName.hitCount;
		AchievementName.hitCount++;
		FileStorage.setInt("hitCount", AchievementName.hitCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.hitCount, "hitCount");
		checkIsReach();
	}
	
	/// <summary>
	/// 完成版球击出次数成就
	/// </summary>
	public void effectBallAdd()
	{
		int oldCount = AchievementName.effectCount;
		AchievementName.effectCount++;
		FileStorage.setInt("effect_count", AchievementName.effectCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.effectCount, "effect_count");
		checkIsReach();
	}
	
	/// <summary>
	/// 漂亮球击出成就
	/// </summary>
	public void niceShotAdd()
	{
		int oldCount = AchievementName.niceShotCount;
		AchievementName.niceShotCount++;
		FileStorage.setInt("niceShotCount", AchievementName.niceShotCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.niceShotCount, "niceShotCount");
		checkIsReach();
	}
	
	/// <summary>
	/// 抽奖成就
	/// </summary>
	public void lotteryAdd()
	{
		int oldCount = AchievementName.lotteryCount;
		AchievementName.lotteryCount++;
		FileStorage.setInt("lotteryCount", AchievementName.lotteryCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.lotteryCount, "lotteryCount");
		checkIsReach();
	}
	
	/// <summary>
	/// 挑战成功成就
	/// </summary>
	public void challengeAdd()
	{
		int oldCount = AchievementName.challengeSuccCount;
		AchievementName.challengeSuccCount++;
		FileStorage.setInt("challengeSuccessCount", AchievementName.challengeSuccCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.challengeSuccCount, "challengeSuccessCount");
		checkIsReach();
	}
	
	/// <summary>
	/// 花钱成就
	/// </summary>
	/// <param name="addMoney"></param>
	public void spendMoney(int addMoney)
	{
		int oldCount = AchievementName.spendMoney;
		// Unlike the other counters, this one grows by the amount spent rather than by 1.
		AchievementName.spendMoney += addMoney;
		FileStorage.setInt("money", AchievementName.spendMoney);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.spendMoney, "money");
		checkIsReach();
	}
	
	/// <summary>
	/// 获取锦标赛成就
	/// </summary>
	/// <param name="s"></param>
	public void cup(string s)
	{
		// Routes a tier key to its counter. Any other key does nothing.
		switch(s)
		{
		case "easyChamCount":
			easy();
			break;
		case "normalChamCount":
			normal();
			break;
		case "hardChamCount":
			hard();
			break;
		}
	}
	
	/// <summary>
	/// 简易赛成就
	/// </summary>
	public void easy()
	{
		int oldCount = AchievementName.easyChamCount;
		AchievementName.easyChamCount++;
		FileStorage.setInt("easyChamCount", AchievementName.easyChamCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.easyChamCount, "easyChamCount");
		checkIsReach();
	}
	
	/// <summary>
	/// 普通赛成就
	/// </summary>
	public void normal()
	{
		int oldCount = AchievementName.normalChamCount;
		AchievementName.normalChamCount++;
		FileStorage.setInt("normalChamCount", AchievementName.normalChamCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.normalChamCount, "normalChamCount");
		checkIsReach();
	}
	
	/// <summary>
	/// 高级赛成就
	/// </summary>
	public void hard()
	{
		int oldCount = AchievementName.hardChamCount;
		AchievementName.hardChamCount++;
		FileStorage.setInt("hardChamCount", AchievementName.hardChamCount);
		AchievementName.checkIsReachAchievement(oldCount, AchievementName.hardChamCount, "hardChamCount");
		checkIsReach();
	}
		
	/// <summary>
	/// 掉水里
	/// </summary>
	public void dropWater()
	{
		// Increments the same "doubleEagleCount" counter and key as the string overload, but
		// without unlocking the next hole.
		int oldCount = AchievementName.doubleEagleCount;
		int newCount = oldCount;
		oldCount++;
		AchievementName.doubleEagleCount = oldCount;
		FileStorage.setInt("doubleEagleCount", oldCount);
		AchievementName.checkIsReachAchievement(newCount, oldCount, "doubleEagleCount");
		checkIsReach();
	}
	
	/// <summary>
	/// 成就达成检测
	/// </summary>
	public void checkIsReach()
	{
		// Scans achievements 0 to 56. For each reached one, it calls checkGold when that
		// achievement has an addGold value and checkMoney otherwise.
		for(int i=0;i<57;i++){
			if(AchievementName.getAchievementIsReach(i)){
				if(AchievementName.achievementAll[i].addGold!=0){
					GameData.checkGold();
				}else{
					GameData.checkMoney();
				}
			}
		}
	}
	#endregion
	
	#region 定义
	
	/// <summary>
	/// result maps par minus strokes as follows: 3 or more is doubleEagle, 2 is eagle, 1 is bird, 0
	/// is standard, and any over-par score is lose.
	/// </summary>
	public enum ResultState
	{
		doubleEagle,//更优
		eagle,//老鹰
		bird,//小鸟
		standard,//标准
		lose,//失败
	};
	
	#endregion
}
