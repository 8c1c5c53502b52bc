/*
 * Base button-effect component whose empty Update and Run are overridden by effects such as
 * OnHold.
 */
using UnityEngine;

public class KButtonEffect : MonoBehaviour 
{
	public virtual void Update()
	{

	}

	public virtual void Run()
	{

	}
}
