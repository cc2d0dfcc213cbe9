/*
 * Holds one pending spawn. Once its delay timer is reached, Update takes a pooled enemy, copies
 * the type, index and power-up flag onto its EnemyShip and activates it, then queues itself for
 * removal, even when the pool returned null.
 */
using UnityEngine;

public class EnemyGenerationController{
	MoveType moveType;
	int id;
	Timer timer;
    bool isPowerUp;

	public EnemyGenerationController(MoveType moveType,int id,float time,bool isPowerUp){
		this.moveType=moveType;	this.id=id; this.isPowerUp=isPowerUp;
		timer=new Timer(time,false);
	}
	
	public void Update(){
		if(timer!=null && timer.isTimerLimitReached()){
			GameObject enemy=ObjectPool.GetEnemy();
			if(enemy!=null){
				EnemyShip enemyShip=enemy.GetComponent<EnemyShip>();	enemyShip.moveType=moveType; enemyShip.enemyCount=id; enemyShip.isPowerUp=isPowerUp; 
				enemy.SetActive(true);
				// Only a power-up wave's first enemy, id 0, gets the shared aim marker.
				if(isPowerUp && id  ==0){
					EnemyController.aim=new GameObject("Aim");
					EnemyController.aim.AddComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("Enemy/sniper");
					EnemyController.aim.transform.localScale=enemy.transform.localScale*1.3f;
					EnemyController.aim.transform.rotation=enemy.transform.rotation;
					EnemyController.aim.transform.position=enemy.transform.position+enemy.transform.up*0.03f;
					EnemyController.aim.transform.parent=enemy.transform;
				}
			}

            EnemyController.RemoveFromGenerationQueue(this);
		}
	}
}
