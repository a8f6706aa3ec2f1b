/*
 * Shows the selected character's price on the buy button's child Text and starts that purchase
 * when clicked.
 */
using UnityEngine;
using UnityEngine.UI;
public class UIBuyButton : MonoBehaviour
{
    Text buyText;

    /// <summary>
    /// The SKU is the character index plus one; for example, index 0 maps to SKU 1.
    /// </summary>
    int skuId { get { return (int)Const.SelectedCharacter + 1; } }

    void Awake()
    {
        buyText = GetComponentInChildren<Text>();
    }

    void Update()
    {
        // The price is refreshed only while a Billing instance exists, so the text keeps its old
        // value before that.
        if (Billing.Instance)
        {
            buyText.text = Billing.Instance.GetPriceStr(skuId);
        }
        
    }

    public void OnBuyCharacter()
    {
        Billing.Instance.BuyItem(skuId);
    }
}
