using UnityEngine;

/// <summary>
/// The game's interface; its panels are its children, found by name.
/// </summary>
public class InterfaceScript : MonoBehaviour
{
	public static InterfaceScript instance;



	void Awake ()
	{
		instance = this;
	}



	public GameObject Get (string aPanelName)
	{
		return transform.Find (aPanelName).gameObject;
	}
}
