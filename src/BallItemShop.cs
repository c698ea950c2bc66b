/*
 * Keeps one shop ball's unlock state as a 1 in PlayerPrefs under Common.KeyItemShop plus Id. It
 * shows Icon when the ball is unlocked and Bg when it is locked, and purchases go through
 * Game.OnBuyItem.
 */
using UnityEngine;
using Gameplay;

public class BallItemShop : MonoBehaviour
{
    public int Id;
    public GameObject Icon;
    public GameObject Bg;
    public int cost;

    [HideInInspector]
    public Game _game;
    private void Awake()
    {
        _game = FindObjectOfType<Game>();
        LoadData();

        // The ball with Id 0 is bought on first load, but it is saved only if OnBuyItem accepts
        // its cost.
        if (Id == 0)
        {
            if (!IsUnlock())
            {
                OnBuy();
            }
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnBuy()
    {
        if (_game.OnBuyItem(cost))
        {
            PlayerPrefs.SetInt(Common.KeyItemShop + Id, 1);
            LoadData();
        }
    }

    void LoadData()
    {
        // GetInt returns 0 for a missing key, so a ball that was never bought shows as locked.
        int isUnlock = PlayerPrefs.GetInt(Common.KeyItemShop + Id);
        if (isUnlock == 1)
        {
            Bg.SetActive(false);
            Icon.SetActive(true);
        }
        else
        {
            Bg.SetActive(true);
            Icon.SetActive(false);
        }
    }

    public bool IsUnlock()
    {
        int isUnlock = PlayerPrefs.GetInt(Common.KeyItemShop + Id);
        if (isUnlock == 1)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
