// Stand-in for NGUI 2's UISlicedSprite: a UISprite drawn in nine slices; nothing is drawn.
public class UISlicedSprite : UISprite
{
}
