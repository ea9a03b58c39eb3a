/*
 * Caches the object's UISlider and fills it on Start; SliderUpdate writes any given value straight
 * into it.
 */
using UnityEngine;


	public class ProgressBarScript : MonoBehaviour
	{
		private UISlider slider;
		private void Awake()
		{
			slider = GetComponent<UISlider>();
			if(slider == null)
			{
				return;
			}
		}

		private void Start()
		{
			SliderUpdate(1.0f);
		}

		public void SliderUpdate(float x)
		{
			slider.sliderValue = x;
		}
		
	}
