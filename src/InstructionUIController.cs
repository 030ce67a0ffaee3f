using UnityEngine;
using UnityEngine.UI;

// Controls the UI stuff for the top level 'page' of instructions
public class InstructionUIController : MonoBehaviour {

    [SerializeField]
    private Sprite[] _sprites;
    private Image _image;
    private int _index = 0;

    //gets the instructions image as a component 
    private void Awake () {
        _image = GetComponent<Image>();
	}
	
    //whenever the instructions ui box is closed it calls te function next
    void OnDisable()
    {
        Next();
    }

    //As long as index is less than the length of the sprites array the 
    //new instructions are displayed
    void Next()
    {
        // The pre-increment makes the first close show sprite 1. After the last sprite the image
        // keeps it and _index keeps growing.
        if (++_index < _sprites.Length)
            _image.sprite = _sprites[_index];
    }

}
