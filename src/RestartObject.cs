/*
 * Base for level objects: Run registers with LoadLevel, which calls Restart and End.
 */
using UnityEngine;

public class RestartObject : MonoBehaviour {

	public virtual void Restart()
	{
	}
	
	public void Run()
	{
		WorldHelper.restart.Add(this);
	}
	
	public virtual void End()
	{
	}
}
