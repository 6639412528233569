using UnityEngine;

/* You can use this script to animate a GUI Texture.
 * Simply place this script on the same gameObject as your GUITexture.
*/
[System.Serializable]
public class AnimGui : MonoBehaviour{

public Texture2D[] Textures; //Create your array of textures
public int fps;             //Choose your animation speed
private int counter;       //Make sure you don't change this.
    

void Start() {
// fps must be above zero; at 12 fps each texture shows for about 0.083 seconds.
float rate = 1.0f / fps;
InvokeRepeating("Increment", 0, rate);
}

 public virtual void Increment(){
counter = counter + 1; //tell counter to add 1

// Wraps the index back into range for Update.
if (counter == Textures.Length) //if animation reached max length...
    counter = 0;            //...reset to 0.
}
	
void Update () {
 guiTexture.texture = Textures[counter]; //Animate the GUITexture by displaying the texture
 }
}
