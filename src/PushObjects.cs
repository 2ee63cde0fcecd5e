/*
 * Lets a CharacterController push non-kinematic rigidbodies it hits by setting their velocity to
 * its horizontal move direction times pushPower.
 */
using System;
using UnityEngine;
[System.Serializable]
public class PushObjects : MonoBehaviour
{
    public float pushPower;
    public PushObjects (  )
	{
		pushPower = 2.0F;
	}
    
    public virtual void  Start (  )
	{
		
	}
	public virtual void  Update (  )
	{
	}
	public virtual void  OnControllerColliderHit ( ControllerColliderHit hit )
	{
		Rigidbody body = hit.collider.attachedRigidbody;
		if ((body == null) || body.isKinematic)return;
		// Ignores hits made while moving steeply downward, such as standing on the body.
		if (hit.moveDirection.y < -0.3F)return;
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
		body.velocity = pushDir * pushPower;
	}
	public virtual void  Main (  )
	{
		
	}
}
