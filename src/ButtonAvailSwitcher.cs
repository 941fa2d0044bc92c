/*
 * Switches a UI element between active and passive looks by swapping its Image sprite and, if it
 * has a Button, the Button's pressed sprite.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class ButtonAvailSwitcher : MonoBehaviour {

	public void Activate (bool activate) {

		Sprite currentStateSprite;
		Sprite currentStateSpriteHover;

		if (activate) {
			currentStateSprite = activeSprite;
			currentStateSpriteHover = activeSpriteHover;
		}
		else {
			currentStateSprite = passiveSprite;
			currentStateSpriteHover = passiveSpriteHover;
		}

		GetComponent<Image>().sprite = currentStateSprite;


		// A missing Button is allowed; in that case only the Image sprite changes.
		Button but = GetComponent<Button>();

		if(but != null) {
			// SpriteState is a struct, so the code copies it, edits the copy and assigns it back;
			// editing but.spriteState in place would not compile.
			SpriteState buttonSpriteState = but.spriteState;
			buttonSpriteState.pressedSprite = currentStateSpriteHover;
			but.spriteState = buttonSpriteState;
		}
	}
}

public partial class ButtonAvailSwitcher
{
    public Sprite activeSprite, activeSpriteHover, passiveSprite, passiveSpriteHover;
}
