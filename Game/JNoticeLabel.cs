/*
 * Scrolls one notice label leftward. It marks the end of its text with a tail, asks the manager
 * for the next notice once the tail crosses the start marker, and asks to be deleted once the tail
 * crosses the end marker.
 */
using UnityEngine;

public class JNoticeLabel : MonoBehaviour
{
    public UILabel NoticeLabel;
    private float Width;
    public Transform Tail;

    private float JNoticeStartX;
    private float JNoticeEndX;
    
    /// <summary>
    /// Becomes true once the tail has crossed the start marker. This limits each label to one call
    /// of EndNotice.
    /// </summary>
    public bool EndPass = false;

    // Use this for initialization
    void Start()
    {
        JNoticeStartX = GameObject.Find("JNoticeStart").transform.position.x;
        JNoticeEndX = GameObject.Find("JNoticeEnd").transform.position.x;
        // The width is the label's relative width times the x scale of the child "Label". For
        // example, 40 times 10 gives 400.
        Width = GetLabelWidth(NoticeLabel, transform.FindChild("Label").localScale.x);
        Vector3 vec = Vector3.zero;
        vec = Tail.transform.localPosition;

        // The tail sits one gap of StartSpace past the end of the text, so the next notice begins
        // that far behind this one.
        vec.x = Width + JNoticeMng.I.StartSpace; 
        Tail.transform.localPosition = vec;
    }

    // Update is called once per frame
    void Update()
    {
        // Moves at FlowSpd / 10 units per second. The default 3.0 gives 0.3 units per second.
        transform.Translate(Vector3.left * (JNoticeMng.I.FlowSpd / 10.0f) * Time.deltaTime);

        if (!EndPass)
        {
            // Marker positions are world x values compared with the tail's world x, so the
            // crossing is checked after the tail has passed the marker.
            if (JNoticeStartX > Tail.transform.position.x)
            {
                EndPass = true;
                JNoticeMng.I.EndNotice();
            }
        }
        else if (EndPass)
        {
            if (JNoticeEndX > Tail.transform.position.x)
            {
                // After the end marker is crossed, the manager destroys this object.
                JNoticeMng.I.DeleteNotice(gameObject);
            }
        }
    }

    float GetLabelWidth(UILabel label, float FontScale)
    {
        Vector2 Width = label.relativeSize;
        float FinalWidth = Width.x * FontScale;
        
        return FinalWidth;
    }
}
