/*
 * One-shot on enable: applies the sleep, isK and useGravidade choices to the attached rigidbody,
 * then disables itself; gravity defaults to on.
 */
using System;
using UnityEngine;

[Serializable]
public class SetRigid : MonoBehaviour
{
	public bool sleep;

	public bool useGravidade;

	public bool isK;

	public SetRigid()
	{
		useGravidade = true;
	}

	public virtual void OnEnable()
	{
		rigidbody.active = true;
		if (sleep)
		{
			rigidbody.Sleep();
		}
		rigidbody.isKinematic = isK;
		rigidbody.useGravity = useGravidade;
		enabled = false;
	}

	public virtual void Main()
	{
	}
}
