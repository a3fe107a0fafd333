/*
 * Shows the inspector price in the optional label when the object starts; number_of_items is only
 * stored here.
 */
using UnityEngine;
using UnityEngine.UI;

public class purchase_meta : MonoBehaviour
{
    public Text text_label;
    public int number_of_items;
    public int price;

    void Start()
    {
        if(text_label != null){
            text_label.text = price.ToString();
        }
    }
}
