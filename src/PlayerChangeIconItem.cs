/*
 * One selectable avatar icon in the change-icon grid. SetData assigns its index and sprite, and
 * RecvMsg shows the selection frame only when the broadcast index equals its own.
 */
using UnityEngine;

public class PlayerChangeIconItem : MonoBehaviour , IMessage
{

    private UISprite _icon;
    private UISprite _select;
    private GameObject _btn;
    private int _index;
    
    void Awake() 
    {
        _btn = transform.Find("icon").gameObject;
        UIEventListener.Get(_btn).onClick += OnClickBtn;
        
        _icon = transform.Find("icon").gameObject.GetComponent<UISprite>();
        _select = transform.Find("select").gameObject.GetComponent<UISprite>();
        // Every icon starts unselected until a RecvMsg arrives.
        _select.gameObject.SetActive(false);
    }
    
    private void OnClickBtn(GameObject go)
    {
    }
    
    public void SetData(int index)
    {
        _index = index;
        // The sprite name is built from the index; for example, index 3 uses "thraneIcon3".
        _icon.spriteName = "thraneIcon"+index;
    }
    
    public void RecvMsg(int cmd, params object[] data)
    {
        // data[0] must be a boxed int, or the cast throws. With distinct indexes, only the
        // matching item stays highlighted.
        int temIndex = (int)data[0];
        _select.gameObject.SetActive(temIndex == _index);
    }
}
