/*
 * Handles bullet hits on an animal body part: a part flagged headshot shows the fail object,
 * others spend a hit budget, and when it runs out the animal dies and the shared counter and timer
 * are updated.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Body : AS_BulletHiter {
	int hitCount;
	int maxHits;
	public bool headshot;
	private GameObject timerLabel;
	private GameObject counterLabel;
	public GameObject LevelFail;

	// Use this for initialization
	void Start () {
		timerLabel = GameObject.FindGameObjectWithTag("TimerLabel");
		counterLabel = GameObject.FindGameObjectWithTag("CounterLabel");
		// Dragons take 2 body hits, every other animal 4.
		if(RootObject.name.Equals("Dragon")){
			maxHits = 2;
		}
		else {
			maxHits=4;
		}
	}


	public override void OnHit(RaycastHit hit, AS_Bullet bullet){

		if(headshot){
			LevelFail.SetActive(true);
			RootObject.tag = "deadbody";
			RootObject.SendMessage("Run");
		}
		else {

			maxHits = maxHits -1;

			//体位點-1
			// 點數等等到為0時, 動物死
			if(maxHits <=0 ){
				RootObject.SendMessage("Death");
				// Copies the animal, keeping its name, only while AnimalLeft+1 is below
				// AnimalCount; e.g. with 4 and 5 no copy is made.
				if(counterLabel.GetComponent<DeerCount>().AnimalLeft+1<counterLabel.GetComponent<DeerCount>().AnimalCount){
					Instantiate(RootObject).name = RootObject.name;
				}
				counterLabel.GetComponent<DeerCount>().AnimalLeft++;
				if(timerLabel.GetComponent<timer>().Seconds<30){
					timerLabel.GetComponent<timer>().Seconds += 30;
				}else{
					timerLabel.GetComponent<timer>().Seconds = 59 ;
				}
			}
			else{
				RootObject.SendMessage("Run");
			}

		}

		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}
}
