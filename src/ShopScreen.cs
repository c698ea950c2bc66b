/*
 * Shop panel that remembers the selected ball index and shows Buy for a locked ball or Replay for
 * an unlocked one. Replay saves the choice and loads the Game scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Gameplay;

public class ShopScreen : MonoBehaviour
{
    public Button BtReplay;
    public Button BtHome;
    public Button BtBuy;
    public Text lbTotalScore;
    public List<BallItemShop> lstItem;

    int IdSelect;
    // Start is called before the first frame update
    void Start()
    {
        BtHome.onClick.AddListener(BtHomeOnClick);
        BtReplay.onClick.AddListener(BtPlayOnClick);
        BtBuy.onClick.AddListener(BtBuyOnClick);

        UpdateItem(0);
    }

    /// <summary>
    /// This runs each time the panel is re-enabled after Home hides it, so the score label is
    /// refreshed.
    /// </summary>
    private void OnEnable()
    {
        lbTotalScore.text = PlayerPrefs.GetInt(Common.KeyTotalScore).ToString();
    }

    void BtHomeOnClick()
    {
        gameObject.SetActive(false);
    }

    void BtPlayOnClick()
    {
        PlayerPrefs.SetInt(Common.KeyBall, IdSelect);
        SceneManager.LoadScene("Game");
    }

    void BtBuyOnClick()
    {
        lstItem[IdSelect].OnBuy();
        // UpdateItem swaps Buy for Replay once the purchase is saved, and the score is read again
        // afterwards.
        UpdateItem(IdSelect);
        lbTotalScore.text = PlayerPrefs.GetInt(Common.KeyTotalScore).ToString();
    }

    public void UpdateItem(int id)
    {
        // id must be a valid index into lstItem, or the lookup throws.
        BtBuy.gameObject.SetActive(!(lstItem[id].IsUnlock()));
        BtReplay.gameObject.SetActive(lstItem[id].IsUnlock());
        IdSelect = id;
    }
}
