/*
 * Plain serializable data holder with public defaulted fields and no behaviour.
 */
using UnityEngine;
using System;

[Serializable]
public class PowerUp {

	public int Cost = 0;
	public int Counter = 0;
	public string Name = string.Empty;
	public bool Actived = false;
	public PowerUp(){}

}
