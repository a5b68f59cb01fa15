/*
 * Keeps a coin balance in PlayerPrefs and shows it in the shop text. In bonus games, each fallen
 * object counts as one coin. When the bonus ends, that run's count is added to the static
 * LastCoins and to the stored balance.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinMaster : MonoBehaviour
{
	public static CoinMaster Instance;
	public static int LastCoins;
	public Text bonusCoinText, totalBonusCoinText, shopCoinText;
	const int CoinMultiplier = 1;
	const string CoinKey = "con_key";

	int _bonusCoin;

	void Awake(){
		Instance = this;
		updateCoin ();
	}

	// Use this for initialization
	void Start ()
	{
		GameController.instance.onNewGame += handleNewGame;
		GameController.instance.onGameOver += handleGameOver;
		GameController.instance.onBonusEnd += handleBonusOver;
	}

	public void updateCoin(){
		shopCoinText.text = GetCoin ().ToString ();
	}

	void handleNewGame (Level level)
	{
		// Only bonus mode listens for fallen objects; handleGameOver and handleBonusOver remove
		// the handler again.
		if (GameConfig.Mode == GameMode.Bonus) {
			
			GameController.instance.onObjectFallen += handleObjectFallen;

			bonusCoinText.transform.parent.gameObject.SetActive (true);
			bonusCoinText.text = LastCoins.ToString ();
			_bonusCoin = 0;
		} else {
			bonusCoinText.transform.parent.gameObject.SetActive (false);
		}
	}

	void handleGameOver(){

		GameController.instance.onObjectFallen -= handleObjectFallen;

		_bonusCoin = 0;
		totalBonusCoinText.text = (LastCoins + _bonusCoin).ToString ();
		LastCoins += _bonusCoin;
		AddCoin (_bonusCoin);
		bonusCoinText.text = LastCoins.ToString ();
	}

	void handleBonusOver(){
		GameController.instance.onObjectFallen -= handleObjectFallen;

		totalBonusCoinText.text = (LastCoins + _bonusCoin).ToString ();
		LastCoins += _bonusCoin;
		AddCoin (_bonusCoin);
	}

	void handleObjectFallen (GameObject obj)
	{
		_bonusCoin ++;
		// The counter shows the earlier total plus this run, e.g. LastCoins 10 and three falls
		// shows 13.
		bonusCoinText.text = (_bonusCoin + LastCoins).ToString();
	}

	public static int GetCoin ()
	{

		return PlayerPrefs.GetInt (CoinKey, 0);
	}

	/// <summary>
	/// This calls Instance.updateCoin, so every static coin change needs a CoinMaster whose Awake
	/// has already run.
	/// </summary>
	static void SetCoin (int coin)
	{
		PlayerPrefs.SetInt (CoinKey, coin);
		Instance.updateCoin ();
	}

	public static void AddCoin (int coin)
	{
		SetCoin (GetCoin () + coin);
	}

	/// <summary>
	/// A short balance is refused with nothing charged: with 5 coins, UseCoin(7) returns false,
	/// while UseCoin(3) returns true and leaves 2.
	/// </summary>
	public static bool UseCoin (int coin)
	{
		if (coin > GetCoin ()) {
			return false;
		}

		AddCoin (-coin);
		return true;
	}
}
