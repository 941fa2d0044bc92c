/*
 * Builds a tinted sprite GameObject from dudeTexture at a given position, and can attach a copy of
 * prefabParticles to it.
 */
using UnityEngine;

//Following example shows how you could possibly use LeanTween.
public partial class GeneralBasics2dCS : MonoBehaviour{

    GameObject createSpriteDude(string name, Vector3 pos, bool hasParticles = true){
        GameObject gameObj = new GameObject(name);
        SpriteRenderer renderer = gameObj.AddComponent<SpriteRenderer>();
        gameObj.GetComponent<SpriteRenderer>().color = new Color( 0.0f, 181f/255f, 1f);
        // Takes the 256x256 region from the texture's bottom-left, with the pivot at bottom centre
        // and 256 pixels per unit, so the sprite is one unit wide.
        renderer.sprite = Sprite.Create(dudeTexture, new Rect(0f, 0f, 256f, 256f), new Vector2(.5f, 0f), 256f);

        gameObj.transform.position = pos;

        if(hasParticles){
            GameObject particles = Instantiate( prefabParticles, Vector3.zero, prefabParticles.transform.rotation );
            particles.transform.parent = gameObj.transform;
            // The prefab's own world position becomes the offset from the dude.
            particles.transform.localPosition = prefabParticles.transform.position;
        }

        return gameObj;
    }
}

public partial class GeneralBasics2dCS
{
    public Texture2D dudeTexture;
    public GameObject prefabParticles;
}
