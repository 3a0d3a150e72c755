/*
 * Holds a current and a maximum health value and raises HealthDecreasedEvent whenever health drops
 * or is reset, so listeners can re-read it. Current health starts at the maximum in Start.
 * Increases change the value without raising the event.
 */
using System;
using UnityEngine;


public class Health :  MonoBehaviour
{
    [SerializeField] 
   float _currentPoint;
    [SerializeField] 
    float _healthPoint = 1;
    [SerializeField]
    float _DecreaseHelathPoints = 5;
    public event Action HealthDecreasedEvent;
    // Use this for initialization
   
    void Start()
    {
        _currentPoint = _healthPoint;
    }
    public void DecreaseHealth()
    {
        // There is no lower bound: with the default values, one hit takes health from 1 to -4.
        _currentPoint -= _DecreaseHelathPoints;
        if (HealthDecreasedEvent != null)
        {
            HealthDecreasedEvent();
        }
        
    }
    public void DecreaseHealth(float m_healthToDecrease)
    {
        _currentPoint -=m_healthToDecrease;
        if (HealthDecreasedEvent != null)
        {
            HealthDecreasedEvent();
        }
    }
    public void increaseDefaulatHealth()
    {
        _currentPoint += _DecreaseHelathPoints;
    }
    public void increaseHealth(float m_healthToDecrease)
    {
        _currentPoint += m_healthToDecrease;
    }
	public float getHealth()
    {
        return _currentPoint;
    }
    public float getTotalHealth()
    {
        return _healthPoint;
    }
    public void ResetHealth()
    {
        _currentPoint = _healthPoint;
        if (HealthDecreasedEvent != null)
        {
            HealthDecreasedEvent();
        }
    }
}
