// Stand-in for NGUI 2's UIFilledSprite: a UISprite drawn filled up to fillAmount; nothing is drawn.
public class UIFilledSprite : UISprite
{
}
