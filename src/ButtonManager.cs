using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One shop slot button. Its position must match the item's index in ItemsShop.items, because that
/// index is what gets passed back on click.
/// </summary>
public class ButtonManager : MonoBehaviour
{
    public Sprite rawimage;
    public ItemsShop shop;
    public string name;
    public Text price;
    public GameObject selectitem;
    public Image image;
    public int position;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ButtonSelected()
    {
        shop.SelectItem(position,image);
    }

    /// <summary>
    /// Called by the shop for each slot. Only the index, price label and name are set here.
    /// </summary>
    public void Initialsebutton(int thisptice,string thisname,int thisposition)
    {
        position = thisposition;
        price.text = thisptice.ToString();
        name = thisname;
    }
    public void setcolor()
    {

    }
}
