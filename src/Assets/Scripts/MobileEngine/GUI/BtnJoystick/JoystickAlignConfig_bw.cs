/*
 * On Start, places this object using an alignment type and draw rectangle. When a GUITexture is
 * present, its texture size replaces the configured width and height. Only x and y come from the
 * computed offset; z is kept.
 */
using UnityEngine;

public class JoystickAlignConfig_bw : MonoBehaviour {
	
	public int _textureDrawX;
	
	public int _textureDrawY;
	
	public int _textureDrawW;
	
	public int _textureDrawH;
	
	public GUITextureDrawType_bw _alignType;
	
	// Use this for initialization
	void Start () {
		
		GUITexture _thisGUITexture = GetComponent<GUITexture>();
		
		if( _thisGUITexture != null)
		{
			_textureDrawW = _thisGUITexture.texture.width;
			_textureDrawH =  _thisGUITexture.texture.height;
		}
		
		Vector2 _offset = GUTextureHandler_bw.GetPosition_bw(_alignType, _textureDrawX, _textureDrawY, _textureDrawW, _textureDrawH);
		
		Vector3 _position = transform.position;
		_position.x = _offset.x;
		_position.y = _offset.y;
		
		transform.position = _position;
	}
}
