// Stand-in for the sprite manager's UVAnimation: an animation of UV frames, here only the type of CSetSprite.Animation.
[System.Serializable]
public class UVAnimation
{
}
