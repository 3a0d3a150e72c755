using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Keeps a fill bar and an optional percentage text in step with a Health component, refreshing
/// whenever its health event fires.
/// </summary>
public class ScaleBarByHealth : MonoBehaviour
{
    public Image _bar;
    public Health _health;
    public TextMesh _text;
// Use this for initialization

    void OnEnable()
    {
        _health.HealthDecreasedEvent += ScaleBar;
    }
    
    void Start()
    {
        if (_text)
        {
            _text.text = (_bar.fillAmount*100).ToString()+" %";
        }
    }

    public void ScaleBar() 
    {
        Debug.Log("ScalBAr");
        // Example: 0.5 of 1 health fills half the bar and shows "50 %".
        _bar.fillAmount = _health.getHealth() / _health.getTotalHealth();
        if (_text)
        {
            _text.text = (_bar.fillAmount * 100).ToString() + " %";
        }
    }
    void OnDisable()
    {
        _health.HealthDecreasedEvent -= ScaleBar;
    }
}
