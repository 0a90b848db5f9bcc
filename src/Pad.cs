/*
 * On-screen joystick. The touch or drag position inside the background image becomes an input
 * vector, and the knob image is moved to match. Horizontal and Vertical give that vector to
 * callers, fall back to the keyboard axes when it is zero, and return 0 once the player character
 * "guerrero" is dead.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Pad : MonoBehaviour, IDragHandler, IPointerUpHandler, IPointerDownHandler
{
    private Image bgImg;
    private Image padImg;
    private Vector3 inputVector;
    private movimiento scriptPj;

    void Start()
    {
        scriptPj = (movimiento)GameObject.Find("guerrero").GetComponent(typeof(movimiento));
        bgImg = GetComponent<Image>();
        padImg = transform.GetChild(0).GetComponent<Image>(); 
    }	

    public virtual void OnPointerDown(PointerEventData ped)
    {
        OnDrag(ped);
    }

    /// <summary>
    /// The point is divided by the image size, then shifted and doubled into a range around zero,
    /// and clamped to length 1. Example: a local point at (-0.25w, 0.75h) gives (-0.25, 0.75), then
    /// x = 0.5 and z = 0.5, length about 0.71, which is left unclamped. The knob is then offset by
    /// a quarter of the image size per unit.
    /// </summary>
    public virtual void OnDrag(PointerEventData ped)
    {
        Vector2 pos; // 2d symbol because of an error
        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(bgImg.rectTransform, ped.position, ped.pressEventCamera, out pos))
        {
            pos.x = (pos.x / bgImg.rectTransform.sizeDelta.x);
            pos.y = (pos.y / bgImg.rectTransform.sizeDelta.y);

            // The vertical screen axis is stored in z, which is why Vertical reads inputVector.z.
            inputVector = new Vector3((pos.x * 2) + 1, 0, (pos.y * 2) - 1);
            inputVector = (inputVector.magnitude > 1.0f) ? inputVector.normalized : inputVector;

            padImg.rectTransform.anchoredPosition = new Vector3(inputVector.x * (bgImg.rectTransform.sizeDelta.x / 4), inputVector.z * (bgImg.rectTransform.sizeDelta.y / 4));
        }
    }

    public virtual void OnPointerUp(PointerEventData ped)
    {
        inputVector = Vector3.zero;
        padImg.rectTransform.anchoredPosition = Vector3.zero;
    }

    public float Horizontal()
    {
        // A dead character reports no movement from either the pad or the keyboard.
        if(!scriptPj.muerto){
            if (inputVector.x != 0)
            {
                return inputVector.x;
            }
            else
            {
                return Input.GetAxis("Horizontal");
            }
        }
        return 0f;
    }

    public float Vertical()
    {
        if(!scriptPj.muerto){
            if(inputVector.z != 0)
            {
                return inputVector.z;
            }
            else
            {
                return Input.GetAxis("Vertical");
            }
        }
        return 0f;
    }
}
