/*
 * Wraps a label and its TweenTransform for a scrolling prompt, placing it at a start position and
 * letting reset clear and reposition it.
 */
#region using
using UnityEngine;
#endregion

		public class RollPrompt
		{
			public UILabel		_label;
			public bool			_Float = true;
			public bool			_Float1 = false;
			public TweenTransform _LabTransf;
			public RollPrompt   _Zother ;
			
			public RollPrompt (UILabel label, Vector3 stapos)
			{
				_label = label;
				if (_label != null) 
				{
					_LabTransf =_label.GetComponent<TweenTransform>();
					_LabTransf.enabled = false;
					_label.transform.localPosition = stapos;
					_LabTransf.from.transform.localPosition = new Vector3(stapos.x, 0, -1f);
				}
			}
			
			public int LabelWidth
			{
				// Truncates relativeSize.x to an int before multiplying by the font size, so a
				// fractional width is dropped.
				get { return (int)_label.relativeSize.x * _label.font.size; }
			}
			
			public void reset(Vector3 pos)
			{
				_label.text = string.Empty;
				_Float1 = false;
				_Float = true;
				_LabTransf.Reset();
				_label.transform.localPosition = pos;
			}
		};
