using UnityEngine;

	/// <summary>
	/// Starting stock of 10 for each item.
	/// </summary>
	public class PlayerInventory : MonoBehaviour {
		public int knife = 10;
		public int basicTrap = 10;
		public int advancedTrap = 10;

		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
			
		}
	}
