/*
 * Drives enemy waves. A static instance keeps a queue of pending spawns, and Update advances that
 * queue every frame. When the queue is empty and the wave timer is done, GenerateEnemy picks the
 * next wave from a running count that also schedules bosses, mounts and power-up waves. Each
 * queued EnemyGenerationController spawns one enemy after its delay and then asks to be removed,
 * and those removals are applied after the update loop. Power-up enemies are tracked in their own
 * list so the shared aim marker can move to a survivor or become an icon when the last one is
 * gone. The static methods need Awake to have set the instance, and no wave starts before
 * StartEnemyGeneration.
 */
using System.Collections.Generic;
using UnityEngine;

public class EnemyController : MonoBehaviour {

	//VARIABLES===================================
	static EnemyController instance;
	/// <summary>
	/// Gates the next wave; it stays null until StartEnemyGeneration, so GenerateEnemy does nothing
	/// before then.
	/// </summary>
	Timer enemyGenerationTimer;
	List<EnemyGenerationController> enemyGenerationList;
	/// <summary>
	/// Holds controllers that asked to leave the queue while Update was enumerating it; removing
	/// them at that moment would change the list during its foreach, which throws, so Update
	/// removes them after the loop.
	/// </summary>
	List<EnemyGenerationController> enemyRemovalList;
	/// <summary>
	/// Live enemies of the current power-up wave; when this list becomes empty, CheckPowerUp turns
	/// the aim marker into an icon.
	/// </summary>
	List<GameObject> powerUpEnemyList;
	/// <summary>
	/// A wave is a power-up wave when the count is a multiple of this; each tier resets it, to 4 up
	/// to count 8, then 8, 15, 20 and 25.
	/// </summary>
	int powerUpDelay;
	/// <summary>
	/// Lower bound of the random size of group7 and group8 waves.
	/// </summary>
	int specialEnemyCount;
	/// <summary>
	/// Divides the wave spacing when the next timer is set; each difficulty tier sets its own value.
	/// </summary>
	float divisionFactor ;
	/// <summary>
	/// Set when the count reaches a multiple of powerUpDelay; only a group1 to group6 wave clears
	/// it after queuing with it.
	/// </summary>
	bool isCreatePowerUp;

	/// <summary>
	/// Shared marker that EnemyGenerationController creates over the first enemy of a power-up
	/// wave; CheckPowerUp moves or destroys it.
	/// </summary>
	public static GameObject aim;
	/// <summary>
	/// Spread of the last queued wave, which lengthens the next timer.
	/// </summary>
	float time=0.1f;
	float timeGap=2f;
	/// <summary>
	/// Wave counter starting at 1; it selects bosses, mounts, power-up waves and the difficulty
	/// tier.
	/// </summary>
	int enemyInstantiatedCount=1;
	/// <summary>
	/// Cycles 1, 2, 3, 2, 3, ..., so the first boss appears only once.
	/// </summary>
	int bossInstantiatedCount=1;
	/// <summary>
	/// Cycles 1, 2, 3 to choose the mount variant.
	/// </summary>
	int mountCount=1;
	//VARIABLES===================================

	//============================================
	//BASIC API FUNCTIONS=========================
	//============================================
	protected void OnEnable () {
		// The lists are created here and nulled in OnDisable, so every static helper checks for
		// null and does nothing while the component is disabled.
		enemyGenerationList=new List<EnemyGenerationController>();
		enemyRemovalList=new List<EnemyGenerationController>();
		powerUpEnemyList=new List<GameObject>();
	}

	protected void OnDisable () {
		if(enemyGenerationList!=null){
			enemyGenerationList.Clear();
			enemyGenerationList=null;
		}
		if(enemyRemovalList!=null){
			enemyRemovalList.Clear();
			enemyRemovalList=null;
		}
		if(powerUpEnemyList!=null){
			powerUpEnemyList.Clear();
			powerUpEnemyList=null;
		}
	}

	protected void Awake () {
		// Every static helper goes through this reference, so the last EnemyController to wake
		// receives all static calls.
		instance=this;
		powerUpDelay=4;
		divisionFactor=1;
		specialEnemyCount=3;
	}

	protected void Update () {
		// New waves are queued before the queue is advanced, so a freshly queued wave is updated
		// in the same frame.
		GenerateEnemy();
		if(enemyGenerationList!=null){
			foreach(EnemyGenerationController enemyGenerationController in enemyGenerationList){
				if(enemyGenerationController!=null){
					enemyGenerationController.Update();
				}
			}
		}

		//Enemy Removal
		if(enemyRemovalList!=null){
			foreach(EnemyGenerationController temp in enemyRemovalList){
				if(temp!=null){
					if(enemyGenerationList!=null)
						enemyGenerationList.Remove(temp);
				}
			}
			enemyRemovalList.Clear();
		}
	}

	void CheckPowerUp ()
	{
		// When the last power-up enemy is gone and the marker still exists, an icon is dropped at
		// the marker's x and y with z set to 0, and the marker is destroyed.
		if(powerUpEnemyList!=null && powerUpEnemyList.Count==0 && aim!=null){
			GamePlayController.CreatePowerUpIcon(new Vector3(aim.transform.position.x,aim.transform.position.y,0));
			Destroy(aim);
		}


		if(powerUpEnemyList!=null){
			foreach(GameObject powerUpEnemy in powerUpEnemyList){
				// Otherwise, a marker that has no parent is reattached to the first remaining
				// non-null enemy, taking its rotation, 1.3 times its scale and a small offset
				// along its up axis, the same placement EnemyGenerationController uses.
				if(powerUpEnemy!=null && aim!=null && aim.transform.parent==null){
					aim.transform.localScale=powerUpEnemy.transform.localScale*1.3f;
					aim.transform.rotation=powerUpEnemy.transform.rotation;
					aim.transform.position=powerUpEnemy.transform.position+powerUpEnemy.transform.up*0.03f;
					aim.transform.parent=powerUpEnemy.transform;
					break;
				}
			}
		}
	}

	//Start Generating Enemies
	public static void StartEnemyGeneration(){
		// Starts the first wave after a timer of 2; calling this before Awake fails because
		// instance is still null.
		instance.enemyGenerationTimer=new Timer(2,false);
	}
	

	//Genration Of Enemies
	void GenerateEnemy(){
		// Runs only when every queued spawn has fired and been removed and the wave timer is done,
		// so a new wave waits for the whole previous one.
		if(enemyGenerationList!=null && enemyGenerationList.Count==0 && enemyGenerationTimer!=null && enemyGenerationTimer.isTimerLimitReached()){
			
			// Normal waves run only while no mount, boss or wormhole object is in the scene.
			if(GameObject.Find("Mount")==null && GameObject.Find("Boss")==null && GameObject.Find("PreWormHoleBg")==null && GameObject.Find("WormHoleBg")==null){
				// Bosses come on every 60th count and mounts on every 15th, with the boss checked
				// first, so count 60 gives a boss and not a mount; both branches return without
				// renewing the timer.
				if(enemyInstantiatedCount%60==0){
					GenerateBoss();
					enemyInstantiatedCount++;
					return;
				}
				else if(enemyInstantiatedCount%15==0){
					CreateMount(mountCount);
					enemyInstantiatedCount++;
					mountCount++;
					if(mountCount>3){
						mountCount=1;
					}
					return;
				}
				else if(enemyInstantiatedCount%powerUpDelay==0){
					// Example: at count 8, powerUpDelay is still 4 from the first tier, so 8 % 4
					// == 0 flags a power-up wave.
					isCreatePowerUp=true;
					Debug.Log(isCreatePowerUp);
				}

				MoveType type=MoveType.group1;
				// A power-up wave draws its type from [0,6) and skips the tier block, so the
				// previous tier's settings stay in force.
				if(isCreatePowerUp){
					type=(MoveType)(Random.Range(0,6));
				}
				else if(enemyInstantiatedCount<=8){
					// Tiers by count: for example, count 20 falls in the <=24 tier, giving gap
					// 1.6, factor 1.4 and a type drawn from [0,10); Random.Range with int
					// arguments excludes its upper bound.
					timeGap=2f; powerUpDelay=4; divisionFactor=1f; specialEnemyCount=3;
					type=(MoveType)(Random.Range(0,8));
				}
				else if(enemyInstantiatedCount<=16){
					timeGap=1.8f; specialEnemyCount=4; powerUpDelay=8; divisionFactor=1.2f;
					type=(MoveType)(Random.Range(0,8));
                }
                else if(enemyInstantiatedCount<=24){
					timeGap=1.6f;  specialEnemyCount=5; powerUpDelay=8; divisionFactor=1.4f;
					type=(MoveType)(Random.Range(0,10));
                }
                else if(enemyInstantiatedCount<=32){
					timeGap=1.4f;  specialEnemyCount=6; powerUpDelay=15; divisionFactor=1.6f;
					type=(MoveType)(Random.Range(0,11));
                }
                else if(enemyInstantiatedCount<=40){
					timeGap=1.2f;  specialEnemyCount=7; powerUpDelay=20; divisionFactor=1.8f;
					type=(MoveType)(Random.Range(0,13));
                }
                else if(enemyInstantiatedCount<=48){
					timeGap=1f; powerUpDelay=25; divisionFactor=2f;
					type=(MoveType)(Random.Range(0,13));
                }
                else if(enemyInstantiatedCount>48){
					timeGap=1f; powerUpDelay=25; divisionFactor=2.1f;
					type=(MoveType)(Random.Range(0,13));
				}
				enemyInstantiatedCount++;

				switch(type){
				// group1 and group2 queue three spawns, ids 0 to 2, all with zero delay, so the
				// next timer is just timeGap.
				case MoveType.group1:
					time=0f;
					for(int i=0;i<3;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,isCreatePowerUp)); 
					}
					isCreatePowerUp=false;
					break;
				case MoveType.group2:
					time = 0f;
					for (int i=0;i<3;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,isCreatePowerUp)); 
					}	
					isCreatePowerUp=false;
					break;
				case MoveType.group3:
					time=0f;
					// group3 to group6 stagger three spawns 0.3 apart, which leaves time at 0.9
					// for the next timer.
					for(int i=0;i<3;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,isCreatePowerUp));
						time+=0.3f;
					}
					isCreatePowerUp=false;
					break;
				case MoveType.group4:
					time=0;
					for(int i=0;i<3;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,isCreatePowerUp));
						time+=0.3f;
					}
					isCreatePowerUp=false;
					break;
				case MoveType.group5:
					time=0;
					for(int i=0;i<3;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,isCreatePowerUp));
						time+=0.3f;
					}
					isCreatePowerUp=false;
					break;
				case MoveType.group6:
					time=0f;
					for(int i=0;i<3;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,isCreatePowerUp));
						time+=0.3f;
					}
					isCreatePowerUp=false;
					break;
				case MoveType.group7:
					time=0;
					// Queues single enemies of random type with id 1 and no power-up, 0.2 apart;
					// the loop bound is drawn again each time the condition is checked.
					for(int i=0; i<Random.Range(specialEnemyCount,specialEnemyCount+5); i++){
						AddInGenerationQueue(new EnemyGenerationController((MoveType)Random.Range(0,13),1,time,false));
						time+=0.2f;
					}
					break;
				case MoveType.group8:
					time=0;
					for(int i=0; i<Random.Range(specialEnemyCount,specialEnemyCount+5); i++){
						AddInGenerationQueue(new EnemyGenerationController((MoveType)Random.Range(0,13),1,time,false));
						time+=0.2f;
					}
					break;
				case MoveType.group9:
					time=0;
					// group9 and group10 queue six simultaneous spawns and group11 to group13
					// queue five, so time stays 0.
					for(int i=0;i<6;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,false)); 				
					}
					time=0;					
					break;
				case MoveType.group10:
					time=0;
					for(int i=0;i<6;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,false)); 				
					}
					time=0;
					break;
				case MoveType.group11:
					time=0;
					for(int i=0;i<5;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,false)); 				
					}
					time=0;	
					break;
				case MoveType.group12:
					time=0;
					for(int i=0;i<5;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,false)); 				
					}
					time=0;
					break;
				case MoveType.group13:
					time=0;
					for(int i=0;i<5;i++){
						AddInGenerationQueue(new EnemyGenerationController(type,i,time,false)); 				
					}
					time=0;
					break;
				}
			}

			//GUARDIANS STAGE
			else if(GameObject.Find("Boss")==null && GameObject.Find("WormHoleBg")==null){
				// This guardian path runs while a mount or the pre-wormhole background is present
				// but no boss or wormhole; it queues one random enemy with id 0 on a 0.6 timer,
				// since time is 0 and the factor is 1.
				time=0f; timeGap=0.6f; divisionFactor=1;isCreatePowerUp=false;
				AddInGenerationQueue(new EnemyGenerationController((MoveType)Random.Range(0,13),0,0f,isCreatePowerUp));

			}
			// The next wave waits for the spread of this wave divided by the tier factor, plus the
			// tier gap. Example: group3 leaves time at 0.9, so with a 1.6 gap and a 1.4 factor the
			// timer is about 2.24s.
			enemyGenerationTimer=new Timer((time/divisionFactor)+(timeGap),false);
		}
	}


	#region Create_Mount
	public static void CreateGuardEnemies(){
		// Queues one random enemy with id 2 and no delay, without checking the timer or the queue
		// state that GenerateEnemy checks.
		AddInGenerationQueue(new EnemyGenerationController((MoveType)Random.Range(0,13),2,0,false));
	}

	/// <summary>
	/// Scales the pooled mount so its sprite spans 2 × SCREEN_SIZE.x, then places its bottom edge
	/// at SCREEN_SIZE.y; mountType comes from the 1-2-3 cycle, so one case always sets mount.
	/// </summary>
	void CreateMount(int mountType){
		GameObject mount=null;
		switch(mountType){
			case 1:
				mount=ObjectPool.GetMount(0);
				mount.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(mount).x,Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(mount).x,1f);
				break;
			case 3:
				mount=ObjectPool.GetMount(2);
				// Variant 3 is half as tall and carries a tentacle scaled to half the mount's
				// scaled width, parented so it follows the mount.
				mount.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(mount).x,Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(mount).x*0.5f,1f);
				GameObject tentacle=ObjectPool.GetTentacle();
				tentacle.transform.localScale=new Vector3(mount.transform.localScale.x*SpriteManager.GetSpriteSize(mount).x/2/SpriteManager.GetSpriteSize(tentacle).x,mount.transform.localScale.x*SpriteManager.GetSpriteSize(mount).x/2/SpriteManager.GetSpriteSize(tentacle).x,1f);
				tentacle.transform.position=mount.transform.position;
				tentacle.transform.parent=mount.transform;
				tentacle.SetActive(true);
				break;
			case 2:
				mount=ObjectPool.GetMount(1);
				mount.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(mount).x,Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(mount).x,1f);
				break;
		}
		mount.transform.position=new Vector3(0,Global.SCREEN_SIZE.y+mount.transform.localScale.y*SpriteManager.GetSpriteSize(mount).y/2,0); 		
		mount.SetActive(true);	
	}
	#endregion Create_Mount

	#region CREATE_MINIBOSS
	/// <summary>
	/// Uses pool boss 0 only on the first call and then alternates 1 and 2; each boss is 0.3 of 2 ×
	/// SCREEN_SIZE.x wide, with its bottom edge at SCREEN_SIZE.y.
	/// </summary>
	void GenerateBoss(){
		GameObject boss=null;
		if(bossInstantiatedCount==1){
			boss=ObjectPool.GetBoss(0);
			boss.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(boss).x,Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(boss).x,1f);
			boss.transform.position=new Vector3(0,Global.SCREEN_SIZE.y+boss.transform.localScale.y*SpriteManager.GetSpriteSize(boss).y/2,0f);
		}
		else if(bossInstantiatedCount==2){
			boss=ObjectPool.GetBoss(1);
			boss.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(boss).x,Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(boss).x,1f);
			boss.transform.position=new Vector3(0,Global.SCREEN_SIZE.y+boss.transform.localScale.y*SpriteManager.GetSpriteSize(boss).y/2,0f);
		}
		else if(bossInstantiatedCount==3){	
			boss=ObjectPool.GetBoss(2);
			boss.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(boss).x,Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(boss).x,1f);
			boss.transform.position=new Vector3(0,Global.SCREEN_SIZE.y+boss.transform.localScale.y*SpriteManager.GetSpriteSize(boss).y/2,0f);
		}
		if(boss!=null){boss.SetActive(true);}

		bossInstantiatedCount++;
		if(bossInstantiatedCount>3){
			bossInstantiatedCount=2;
		}
	}
	#endregion CREATE_MINIBOSS

	#region HELPER_FUNCTIONS
	/// <summary>
	/// Adds the in generation queue.
	/// </summary>
	/// <param name="enemyGenerationController">Enemy generation controller.</param>
	public static void AddInGenerationQueue(EnemyGenerationController enemyGenerationController){
		// The added controller is advanced from the next Update pass over the queue.
		if(instance.enemyGenerationList!=null){
			instance.enemyGenerationList.Add(enemyGenerationController);
		}
	}
	
	/// <summary>
	/// Removes from generation queue.
	/// </summary>
	/// <param name="enemyGenerationController">Enemy generation controller.</param>
	public static void RemoveFromGenerationQueue(EnemyGenerationController enemyGenerationController){
		// Removal is deferred to the end of Update, so calling this from inside
		// EnemyGenerationController.Update does not change the list being enumerated.
		if(instance.enemyRemovalList!=null){
			instance.enemyRemovalList.Add(enemyGenerationController);
		}
	}
	
	/// <summary>
	/// Adds the power up enemy.
	/// </summary>
	/// <param name="item">Object of the enemy.</param>
	public static void AddPowerUpEnemy(GameObject item){
		if(instance.powerUpEnemyList!=null){
			instance.powerUpEnemyList.Add(item);
		}
	}

	/// <summary>
	/// Removes the power up enemy.
	/// </summary>
	/// <param name="item">Object of the enemy to be destroyed.</param>
	public static void RemovePowerUpEnemy(GameObject item){
		if(instance.powerUpEnemyList!=null){
			instance.powerUpEnemyList.Remove(item);
		}
		
		// Runs after every removal, so the aim marker moves to a survivor or becomes an icon.
		instance.CheckPowerUp();
	}
	#endregion HELPER_FUNCTIONS

	#region WORMHOLE_CODE
	public static void CreatePreWormHole(){
		GameObject wormHoleBg=ObjectPool.GetPreWormHoleBg();
		if(wormHoleBg!=null){
			// Stretches the background to 2 × SCREEN_SIZE.x wide and 6 × SCREEN_SIZE.y tall, then
			// sets its bottom edge at SCREEN_SIZE.y at z 1.
			wormHoleBg.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(wormHoleBg).x,Global.SCREEN_SIZE.y*6/SpriteManager.GetSpriteSize(wormHoleBg).y,1);
			wormHoleBg.transform.position=new Vector3(0,wormHoleBg.transform.localScale.y*SpriteManager.GetSpriteSize(wormHoleBg).y/2+Global.SCREEN_SIZE.y,1f);
			
			int randomIndex=Random.Range(0,2);
			GameObject wormHoleIcon=ObjectPool.GetWormHoleIcon();
			// The icon is unparented before scaling so its localScale acts as a world scale, and
			// it is parented to the background only after placement so it then moves with it.
			wormHoleIcon.transform.parent=null;
			wormHoleIcon.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(wormHoleIcon).x,Global.SCREEN_SIZE.x*2*0.3f/SpriteManager.GetSpriteSize(wormHoleIcon).x,1);
           	// The icon is placed on the left or right edge at random, pulled inward by half its
           	// scaled width and moved one unit toward the camera so it draws in front.
           	switch(randomIndex){
           	case 0:
				wormHoleIcon.transform.position=wormHoleBg.transform.position-Vector3.right*Global.SCREEN_SIZE.x-Vector3.forward*1+Vector3.right*SpriteManager.GetSpriteSize(wormHoleIcon).x*wormHoleIcon.transform.localScale.x/2;
                break;
           	case 1:
				wormHoleIcon.transform.position=wormHoleBg.transform.position+Vector3.right*Global.SCREEN_SIZE.x-Vector3.forward*1-Vector3.right*SpriteManager.GetSpriteSize(wormHoleIcon).x*wormHoleIcon.transform.localScale.x/2;
                break;
           	}
			wormHoleIcon.transform.parent=wormHoleBg.transform;
			wormHoleBg.SetActive(true);wormHoleIcon.SetActive(true);
		}
	}
	#endregion WORMHOLE_CODE

	#region WORMHOLE_EVENT_HANDLER
	public static void CreateWormHole(){
		GameObject wormHoleBg1=ObjectPool.GetWormHoleBg();
		if(wormHoleBg1!=null){
			// Covers 2 × SCREEN_SIZE on both axes, centered at the origin at z 1.
			wormHoleBg1.transform.localScale=new Vector3(Global.SCREEN_SIZE.x*2/SpriteManager.GetSpriteSize(wormHoleBg1).x,Global.SCREEN_SIZE.y*2/SpriteManager.GetSpriteSize(wormHoleBg1).y,1);
			wormHoleBg1.transform.position=new Vector3(0,0,1f);
			wormHoleBg1.SetActive(true);
		}
	}
	#endregion WORMHOLE_EVENT_HANDLER
}
