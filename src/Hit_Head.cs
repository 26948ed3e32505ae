/*
 * Counts head hits on an animal; when its budget runs out the animal dies, may respawn, bumps the
 * shared counter and adds timer seconds, otherwise it plays its run animation.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Hit_Head : AS_BulletHiter {
	private GameObject timerLabel;
	private GameObject counterLabel;
	private int maxHits;

	// Use this for initialization
	void Start () {
		timerLabel = GameObject.FindGameObjectWithTag("TimerLabel");
		counterLabel = GameObject.FindGameObjectWithTag("CounterLabel");
		// Dragons die on the first head hit, others on the second.
		if(RootObject.name.Equals("Dragon")){
			maxHits = 1;
		}
		else {
			maxHits=2;
		}
	}


	public override void OnHit(RaycastHit hit, AS_Bullet bullet){

		maxHits = maxHits-1;
		if(maxHits <= 0){
			RootObject.SendMessage("Death");

			if(counterLabel.GetComponent<DeerCount>().AnimalLeft+1<counterLabel.GetComponent<DeerCount>().AnimalCount){
				Instantiate(RootObject).name = RootObject.name;
			}
			counterLabel.GetComponent<DeerCount>().AnimalLeft++;

			// The timer gains 30 seconds when below 30, else is set to 59, e.g. 20 becomes 50.
			if(timerLabel.GetComponent<timer>().Seconds<30){
				timerLabel.GetComponent<timer>().Seconds += 30;
			}else{
				timerLabel.GetComponent<timer>().Seconds = 59 ;
			}
		}
		else{
			RootObject.GetComponent<Animation>().Play("run");
		}

		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}
}
