/*
 * Empty common base of UIButton, UISlider and UIPage, and the item that React receives.
 */
using UnityEngine;

public class UIItem : MonoBehaviour
{
}
