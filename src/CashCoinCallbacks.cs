/*
 * Public parameterless methods that each only write a fixed label to the Unity console, naming a
 * gold pack, a cash pack or a plain gold purchase; none changes any state.
 */
using UnityEngine;

public class CashCoinCallbacks : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void BuyGoldPack1() { Debug.Log("Gold 1"); }
    public void BuyGoldPack2() { Debug.Log("Gold 2"); }
    public void BuyGoldPack3() { Debug.Log("Gold 3"); }
    public void BuyGoldPack4() { Debug.Log("Gold 4"); }
    public void BuyGoldPack5() { Debug.Log("Gold 5"); }

    public void BuyCashPack1() { Debug.Log("Cash 1"); }
    public void BuyCashPack2() { Debug.Log("Cash 2"); }
    public void BuyCashPack3() { Debug.Log("Cash 3"); }
    public void BuyCashPack4() { Debug.Log("Cash 4"); }
    public void BuyCashPack5() { Debug.Log("Cash 5"); }

    /// <summary>
    /// Logs with no pack number, unlike the numbered methods above.
    /// </summary>
    public void BuyGold() { Debug.Log("BuyGold"); }

    
}
