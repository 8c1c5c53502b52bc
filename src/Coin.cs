/*
 * Hides its own renderer and puts an instance of the level's coin prefab at its origin, handing
 * over Throws as TotalThrows.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
	private CointScript LoadPrefab;
	public int Throws = 5;
	void Start()
	{
		LoadPrefab = ((GameObject)Instantiate( WorldHelper.LoadLevel.CoinObj.gameObject)).GetComponent<CointScript>();
		LoadPrefab.transform.parent = transform;
		LoadPrefab.transform.localPosition = Vector3.zero;
		renderer.enabled = false;
		LoadPrefab.TotalThrows = Throws;
		

	}

}
