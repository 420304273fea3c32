/*
 * Draws an underline beneath a Text by cloning its GameObject as a child and filling the clone's
 * text with underscores until it is about as wide as the original. It also adds a PointerEnter
 * entry to the required EventTrigger, and that entry's callback does nothing.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
 
[RequireComponent(typeof(EventTrigger))]
public class TextUnderLine: MonoBehaviour
{
    private Text txt;
    private EventTrigger mEventTrigger;
    void Start()
    {
        txt=this.GetComponent<Text>();
        mEventTrigger=this.GetComponent<EventTrigger>();
        CreateUnderLine();
    }
    /// <summary>
    /// 该方法为制作下划线
    /// </summary>
    private void CreateUnderLine()
    {
        // The clone copies every component, so this script is removed from it immediately;
        // otherwise the clone would underline itself in turn.
        GameObject newObj=GameObject.Instantiate(this.gameObject);
        DestroyImmediate(newObj.GetComponent<TextUnderLine>());
        newObj.transform.SetParent(this.transform, false);
        newObj.transform.localPosition=Vector3.zero;
        Text txt_=newObj.GetComponent<Text>();
        txt_.text="_";
        // The underline ignores raycasts, so pointer events still reach the original text.
        txt_.raycastTarget=false;
        float txt_Width=txt_.preferredWidth;
        // The count is the original's preferred width divided by one underscore's width, rounded.
        // For example, 100 / 9 rounds to 11, so the loop appends 10 more to the first underscore.
        float cellnum=Mathf.RoundToInt(this.transform.GetComponent<Text>().preferredWidth/txt_Width   );
        for(int i=1;i<cellnum;i++)
        {
            txt_.text=txt_.text+"_";
        }
        AddTriggerListener();
    }
    private void AddTriggerListener()
    {
        EventTrigger.Entry enter=new EventTrigger.Entry();
        enter.eventID=EventTriggerType.PointerEnter;
        enter.callback.AddListener(TriggerCallBack);
        mEventTrigger.triggers.Add(enter);
    }
 
    public void TriggerCallBack(BaseEventData _data)
    {
    }
 
    
}
