/*
 * Scrolls two copies of a background endlessly along x. Start puts GameTwo one localScale.x width
 * behind GameOne and sets the wrap line one width ahead. Update then moves both by speed each
 * frame and sends any tile that crosses the line to one width behind the other tile.
 */
using UnityEngine;

public class ScrollImage : MonoBehaviour
{
    public GameObject GameOne;
    public GameObject GameTwo;
    Vector3 OnePos;
    Vector3 TwoPos;
    public Vector3 StartChangePos;
    /// <summary>
    /// Any Inspector value is replaced in Start by OnePos shifted one width in the direction of
    /// motion.
    /// </summary>
    public Vector3 EndChangePos;
    public float speed = 1f;
    //把长大于宽的图作为背景图，设置背景图与屏幕对齐，在start时就用GameTow复制一个GameOne(背景图)
    void Start()
    {
        OnePos = GameOne.transform.localPosition;
        TwoPos = OnePos;
        // A speed of zero also takes this branch; e.g. GameOne at x 0 with scale 10 puts GameTwo
        // at -10 and the wrap line at 10.
        if (speed >= 0)
        {
            TwoPos.x -= GameOne.transform.localScale.x;
            EndChangePos = OnePos;
            EndChangePos.x += GameOne.transform.localScale.x;
        }
        else
        {
            TwoPos.x += GameOne.transform.localScale.x;
            EndChangePos = OnePos;
            EndChangePos.x -= GameOne.transform.localScale.x;
        }

        GameTwo.transform.localPosition = TwoPos;
    }

    // Update is called once per frame
    void Update()
    {
        //两个背景图都按中心轴按同一方向保持一致大小的速度移动
        GameOne.transform.Translate(Vector3.right * speed);
        // The step is per frame, not scaled by Time.deltaTime, so the scroll rate follows the
        // frame rate.
        GameTwo.transform.Translate(Vector3.right * speed);

        //一个背景图移动到两图的一个边界处，那另一个背景图则移动到图一的另一边界处，同理到下一个边界时，此背景图则返回到相反边界处。
        if (speed >= 0)
        {
            if (GameOne.transform.localPosition.x >= EndChangePos.x)
            {
                // In the example, when GameOne reaches 10, GameTwo is at 0, so GameOne jumps to
                // -10 and the pair stays seamless.
                StartChangePos = GameTwo.transform.localPosition;
                StartChangePos.x -= GameOne.transform.localScale.x;
                GameOne.transform.localPosition = StartChangePos;

            }
            if (GameTwo.transform.localPosition.x >= EndChangePos.x)
            {
                StartChangePos = GameOne.transform.localPosition;
                StartChangePos.x -= GameTwo.transform.localScale.x;
                GameTwo.transform.localPosition = StartChangePos;
            }
        }
        else
        {
            // This mirrors the branch above for leftward motion, with the wrap line one width to
            // the left.
            if (GameOne.transform.localPosition.x <= EndChangePos.x)
            {
                StartChangePos = GameTwo.transform.localPosition;
                StartChangePos.x += GameOne.transform.localScale.x;
                GameOne.transform.localPosition = StartChangePos;

            }
            if (GameTwo.transform.localPosition.x <= EndChangePos.x)
            {
                StartChangePos = GameOne.transform.localPosition;
                StartChangePos.x += GameTwo.transform.localScale.x;
                GameTwo.transform.localPosition = StartChangePos;
            }
        }


    }
}
