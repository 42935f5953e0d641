/*
 * Turns a vertical touch drag that begins after a press on this element into a zoom value, draws
 * it as a radial fill and a rotated knob, and sends it to the object tagged gun. A pointer-down
 * arms the slider. LateUpdate then claims the next touch that begins, records its starting height,
 * and tells the Player object not to move for that finger id. When that finger lifts or is
 * cancelled, or no touches remain, the claim is dropped and the player is told to move again.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


public class radial_slider_zoom : MonoBehaviour
	, IPointerDownHandler
{

	public Image _bar;
	public RectTransform button;
	public float _value;
	bool can_save_value = false;
	float start_pos_val, final_change;
	bool touch_start = false;
	int slider_finger_id = -1;
	GameObject player_obj;

	void Start()
	{
		player_obj = GameObject.FindGameObjectWithTag("Player");
	}


	public void OnPointerDown(PointerEventData eventData)
	{
		can_save_value = true;
	}

	void LateUpdate ()
	{
		if (can_save_value) 
		{
			if (Input.touchCount > 0) {
				foreach (Touch touch in Input.touches) 
				{
					if (touch_start == false) 
					{
						if (touch.phase == TouchPhase.Began && slider_finger_id == -1) 
						{
							slider_finger_id = touch.fingerId;
							start_pos_val = touch.position.y;
							touch_start = true;
							player_obj.SendMessage ("do_not_move", slider_finger_id);
						}
					}
					else if ( touch_start == true && touch.phase == TouchPhase.Began && slider_finger_id == -1)
					{
						slider_finger_id = touch.fingerId;
						start_pos_val = touch.position.y;
						player_obj.SendMessage ("do_not_move", slider_finger_id);
					}

					if (touch.phase == TouchPhase.Moved && slider_finger_id == touch.fingerId) 
					{
						// Dragging downward gives a positive value: the drop from the start height
						// as a percentage of that height, since start_height reduces to start_pos_val.
						// Example: a start at y 400 and a current y of 300 give 100 * 100 / 400 =
						// 25.
						final_change = start_pos_val - touch.position.y;
						_value = final_change * 100.0f;
						var start_height = Screen.height - (Screen.height - start_pos_val);
						_value = _value / start_height;
						value_change (_value);
						var gun_obj = GameObject.FindGameObjectWithTag ("gun");
						gun_obj.SendMessage ("fov_radial_slider_value", _value);
					}

					if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) 
					{
						if (slider_finger_id == touch.fingerId) 
						{
							slider_finger_id = -1;
							can_save_value = false;
							player_obj.SendMessage ("now_move");
						}
					}
				}
			}
			else
			{
				slider_finger_id = -1;
				can_save_value = false;
				player_obj.SendMessage ("now_move");
			}
		}


	}



	public void value_change(float _value)
	{
		// Values of 100 or more, or below zero, leave the bar unchanged, although the gun still
		// receives them.
		if (_value >= 100 || _value < 0)
			return;

		// Maps 0..100 onto a fill of 0..155/360 of the circle. For example, 50 gives a fill of
		// about 0.215 and turns the knob by 77.5 degrees.
		var barvalue = ((_value / 100) * 155.0f / 360.0f);

		_bar.fillAmount = barvalue;

		var rotationValue = ((barvalue) * 360.0f);

		button.localEulerAngles = new Vector3 (0, 0, -rotationValue);


	}

	public void not_move_at_this_id(int id)
	{

	}

}
