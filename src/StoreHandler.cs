/*
 * Fills the store's coin labels from StaticVariables each time the store object is enabled, so
 * values changed while it was hidden show when it reopens.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoreHandler : MonoBehaviour
{
    public Text txt_Coin1, txt_Coin2, txt_Coin3, txt_Coin4, txt_Coin5, txt_VideoCoins;
    public GameObject btn_UnlockLevels, btn_Upgrades, btn_UnlockAll;
    private void OnEnable()
    {
        SetValues();
    }
    private void SetValues()
    {
        // Each label is optional and unassigned ones are skipped; concatenating with the empty
        // string turns the integer into its text.
        if (txt_Coin1)
        {
            txt_Coin1.text = string.Empty + StaticVariables.iCoin_Shop1;
        }
        if (txt_Coin2)
        {
            txt_Coin2.text = string.Empty + StaticVariables.iCoin_Shop2;
        }
        if (txt_Coin3)
        {
            txt_Coin3.text = string.Empty + StaticVariables.iCoin_Shop3;
        }
        if (txt_Coin4)
        {
            txt_Coin4.text = string.Empty + StaticVariables.iCoin_Shop4;
        }
        if (txt_Coin5)
        {
            txt_Coin5.text = string.Empty + StaticVariables.iCoin_Shop5;
        }
        if (txt_VideoCoins)
        {
            txt_VideoCoins.text = string.Empty + StaticVariables.iCoin_ShopVideo;
        }
    }

}
