using UnityEngine;

/// <summary>
/// Attaching this script to a panel will make it draggable at all times.
/// The panel must have a collider for it to work as a rule.
/// </summary>
public class OnDragList_bw : IgnoreTimeScale
{
	public enum DragEffect
	{
		/// <summary>
		/// Drag scroll view will not have any effects.
		/// </summary>

		None,

		/// <summary>
		/// Drag scroll view will smoothly slow down when dropped.
		/// </summary>

		Momentum,

		/// <summary>
		/// Drag scroll view will immediately snap by the nearest widget.
		/// </summary>

		MomentumAndSpring,
	}
	
	/// <summary>
	/// _LeftTopY is the lowest local y the target may take and _MaxY the highest. LateUpdate clamps
	/// the target's y between them every frame.
	/// </summary>
	public bool _BackTop = false;
	public float _LeftTopY = 0f;
	public float _MaxY;

	/// <summary>
	/// Effect the drag panel will have after the mouse gets released.
	/// </summary>

	public DragEffect _DragEffect = DragEffect.MomentumAndSpring;

	/// <summary>
	/// How much momentum gets applied when the press is released after dragging.
	/// </summary>

	public float _MomentumAmount = 35f;

	/// <summary>
	/// How much scrolling gets accumulated when using the mouse wheel. In pixels.
	/// </summary>

	public float _ScrollWheelFactor;

	/// <summary>
	/// 目前滚动项目数
	/// </summary>
	public float _ItemHeight;
	public float _ItemCount;
	public int _Row;

	/// <summary>
	/// Object that will be dragged by the script.
	/// If none is specified, it will drag the parent.
	/// </summary>

	public Transform _Target = null;

	/// <summary>
	/// Whether the dragging will be restricted to be within the panel's bounds.
	/// </summary>

	public bool _RestrictWithinPanel = false;

	// Momentum movement and scroll wheel events
	Vector3 _Momentum = Vector3.zero;
	float _Scroll = 0f;

	// Plane that will be used for the dragging
	Bounds _Bounds;
	Plane _Plane;
	Vector3 _LastPos;
	UIPanel _Panel;
	bool _Pressed = false;

	// The farther away from the target the surface is, the faster it moves.
	public Vector3 _Scale = Vector3.one;

	/// <summary>
	/// The parent always replaces any _Target set in the inspector. The parent's y at start becomes
	/// the lower limit.
	/// </summary>
	void Start()
	{
		_Target = transform.parent;
		_LeftTopY = _Target.localPosition.y;

		setMaxY();
	}

	void setMaxY()
	{
		// Recounted every frame, so adding or removing items widens or narrows the scroll range.
		_ItemCount = _Target.GetChildCount();
		var grid = _Target.GetComponent<UIGrid>();
		_ItemHeight = grid.cellHeight;

		// Example: 12 children, _Row 5, cellHeight 80, _LeftTopY 0 gives _MaxY = 7 * 80 = 560.
		// With _Row or fewer children the range is a single point and the list cannot scroll.
		if (_ItemCount > _Row)
		{
			_MaxY = _LeftTopY + (_ItemCount - _Row) * _ItemHeight;
		}
		else
		{
			_MaxY = _LeftTopY;
		}
	}

	/// <summary>
	/// Main update function where all of the scrolling logic is performed.
	/// </summary>

	void LateUpdate ()
	{
		setMaxY();

		float delta = UpdateRealTimeDelta();

		if (_Target == null)
			return;

		// _MaxY is never below _LeftTopY, so the two clamps cannot undo each other.
		if (_Target.localPosition.y > _MaxY)
		{
			Vector3 vec = new Vector3(_Target.localPosition.x, _MaxY, _Target.localPosition.z);
			_Target.localPosition = vec;
		}

		if (_Target.localPosition.y < _LeftTopY)
		{
			Vector3 vec = new Vector3(_Target.localPosition.x, _LeftTopY, _Target.localPosition.z);
			_Target.localPosition = vec;
		}


		if (_Pressed)
		{
			// Kill the spring, we want direct control over the panel
			SpringPosition sp = _Target.GetComponent<SpringPosition>();
			if (sp != null) sp.enabled = false;
			_Scroll = 0;
		}
		else
		{
			// Dampen the momentum
			_Momentum += _Scale * (-_Scroll * 0.05f);

			// Apply the dampened momentum
			_Scroll = NGUIMath.SpringLerp(_Scroll, 0f, 20f, delta);

			// Move the scroll view
			if (_Momentum.magnitude > 0.0001f)
			{
				// The panel is looked up lazily. Momentum is only applied once a panel exists.
				if (_Panel == null) FindPanel();

				if (_Panel != null)
				{
					// Apply the momentum
					_Target.position += NGUIMath.SpringDampen(ref _Momentum, 9f, delta);

					if (_RestrictWithinPanel && _Panel.clipping != UIDrawCall.Clipping.None)
					{
						_Bounds = NGUIMath.CalculateRelativeWidgetBounds(_Panel.cachedTransform, _Target);

						// When the content is shorter than the clip area and its top lies below
						// the clip's top edge, it is pinned to the top instead of the usual
						// bounds.
						if (_BackTop && _Bounds.size.y < _Panel.clipRange.w && _Bounds.max.y < _Panel.clipRange.y + _Panel.clipRange.w * 0.5f)
						{
							if (!_Panel.ConstrainTargetToBounds1Top(_Target, ref _Bounds, false))
							{
								SpringPosition sp = _Target.GetComponent<SpringPosition>();
								if (sp != null) sp.enabled = false;
							}
						}
						else if (!_Panel.ConstrainTargetToBounds(_Target, ref _Bounds, _DragEffect == DragEffect.None))
						{
							SpringPosition sp = _Target.GetComponent<SpringPosition>();
							if (sp != null) sp.enabled = false;
						}
					}
				}
			}
			else
			{
				// Once momentum has died out, any leftover wheel scroll is dropped too.
				_Scroll = 0f;
			}
		}
	}

	/// <summary>
	/// Find what determines the bounds for this scroll view.
	/// </summary>

	void FindPanel ()
	{
		_Panel = _Target != null ? UIPanel.Find(_Target.transform, false) : null;
		// Without a panel, restriction is switched off for good.
		if (_Panel == null) _RestrictWithinPanel = false;
	}

	/// <summary>
	/// Create a plane on which we will be performing the dragging.
	/// </summary>

	void OnPress (bool pressed)
	{
		if (enabled && gameObject.active && _Target != null)
		{
			_Pressed = pressed;

			if (pressed)
			{
				if (_RestrictWithinPanel && _Panel == null)
				FindPanel();
				
				// FindPanel may have just cleared _RestrictWithinPanel, so the flag is checked
				// again.
				if( _RestrictWithinPanel)
				{
					_Bounds = NGUIMath.CalculateRelativeWidgetBounds(_Panel.cachedTransform, _Target);
				}

				// Remove all momentum on press
				_Momentum = Vector3.zero;
				_Scroll = 0;
				
				// Disable the spring movement
				SpringPosition sp = _Target.GetComponent<SpringPosition>();
				if (sp != null) sp.enabled = false;

				// Remember the hit position
				_LastPos = UICamera.lastHit.point;

				// Create the plane to drag along
				Transform trans = UICamera.lastCamera.transform;
				// The drag plane faces along the panel (or camera) rotation and passes through the
				// hit point. OnDrag raycasts against it.
				_Plane = new Plane(((_Panel != null) ? _Panel.cachedTransform.rotation : trans.rotation) * Vector3.back, _LastPos);
			}
			else if (_RestrictWithinPanel && _Panel.clipping != UIDrawCall.Clipping.None && _DragEffect == DragEffect.MomentumAndSpring)
			{
				_Panel.ConstrainTargetToBounds(_Target, ref _Bounds, false);
			}
		}
	}

	/// <summary>
	/// Drag the object along the plane.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
		if (enabled && gameObject.active && _Target != null)
		{
			Ray ray = UICamera.lastCamera.ScreenPointToRay(UICamera.lastTouchPosition);
			float dist = 0f;

			if (_Plane.Raycast(ray, out dist))
			{
				Vector3 currentPos = ray.GetPoint(dist);
				Vector3 offset = currentPos - _LastPos;
				_LastPos = currentPos;

				if (offset.x != 0f || offset.y != 0f)
				{
					// _Scale is applied in the target's local space, then the offset is turned
					// back into world space.
					offset = _Target.InverseTransformDirection(offset);
					offset.Scale(_Scale);
					offset = _Target.TransformDirection(offset);
				}
				
				// Adjust the momentum
				offset.x = 0f;
				// The horizontal part is zeroed first, so both drag and momentum are vertical
				// only. Momentum moves halfway towards the new offset on each drag event.
				_Momentum = Vector3.Lerp(_Momentum, offset * (realTimeDelta * _MomentumAmount), 0.5f);

				// Move the target
				if (_RestrictWithinPanel)
				{
					Vector3 before = _Target.localPosition;
					offset.x = 0;
					_Target.position += offset;

					// The cached bounds are shifted by the local movement, so the constraint sees
					// the new position without recalculating the widgets.
					Vector3 after = _Target.localPosition;
					// Adjust the bounds by the amount the target moved
					_Bounds.center = _Bounds.center + (after - before);


					bool constrained = false;
					constrained = _Panel.ConstrainTargetToBounds(_Target, ref _Bounds, false);

					// With a spring effect, momentum is kept so the panel can spring back.
					// Otherwise hitting the bounds stops it.
					if (_DragEffect != DragEffect.MomentumAndSpring && _Panel.clipping != UIDrawCall.Clipping.None && constrained)
					{
						_Momentum = Vector3.zero;
						_Scroll = 0;
					}
				}
				else
				{
					offset.x = 0;
					_Target.position += offset;
				}
			}
		}
	}

	/// <summary>
	/// Mouse scroll wheel functionality.
	/// </summary>

	void OnScroll (float delta)
	{
		if (enabled && gameObject.active)
		{
			// Reversing the wheel direction discards the accumulated scroll. Mathf.Sign(0) is 1,
			// so a zero value counts as positive.
			if (Mathf.Sign(_Scroll) != Mathf.Sign(delta)) _Scroll = 0f;
			_Scroll += delta * _ScrollWheelFactor;
		}
	}
}
