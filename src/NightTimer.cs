using UnityEngine;

public class NightTimer : MonoBehaviour {
    private float _startTime;
    private float _maxTime = 5f;

    // a property that extracts and normalizes the time from update so that the hands on the clock move at the proper seconds
    public float Normalized
	{
        get 
		{
            // Clamped to 0..1. With _maxTime 5, 2.5 seconds after Reset gives 0.5, and anything
            // past 5 seconds gives 1.
            float normalizedPoint = (Time.time - _startTime) / _maxTime;
            if (normalizedPoint > 1)
                normalizedPoint = 1;
            if (normalizedPoint < 0)
                normalizedPoint = 0;
            return normalizedPoint;
        }
    }

    //method to set the start time
    public void Reset()
    {
        _startTime = Time.time;
    }
}
