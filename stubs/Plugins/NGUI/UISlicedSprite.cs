// Stand-in for NGUI 2.x UISlicedSprite: a sprite drawn nine-sliced; without drawing it is a plain sprite.
public class UISlicedSprite : UISprite
{
}
