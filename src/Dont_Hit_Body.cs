/*
 * Shows the level-fail object when a bullet hits this collider, then plays hit audio.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
public class Dont_Hit_Body : AS_BulletHiter {

	public GameObject LevelFail;

	public override void OnHit(RaycastHit hit, AS_Bullet bullet){
		LevelFail.SetActive(true);

		AddAudio(hit.point);
		base.OnHit(hit, bullet);
	}
}
