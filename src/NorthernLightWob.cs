/*
 * Builds an image from horizontal strips. On Start it loads every sprite under the Resources name
 * ar_northern_light, spawns linesNumber copies of tilePrefab one pixel apart going down, and gives
 * row i sprite i. Each frame it shifts every row sideways along a sine wave whose phase advances
 * one radian per row, which makes the image ripple.
 */
using UnityEngine;


public class NorthernLightWob : MonoBehaviour {
    public GameObject[] tokens;
    public float wobWidth;

    private float offset;

    public float wobSpeed;

    public GameObject tilePrefab;

    private Sprite[] tokenSprites;

    public int linesNumber;

    void Start(){
        StartFx();
    }
    public void StartFx(){
        CreateImage();
    }

    private void CreateImage(){
        string resourceName = "ar_northern_light";
        tokenSprites = Resources.LoadAll<Sprite>(resourceName);

        tokens = new GameObject[linesNumber];

        Vector3 pivotPosition = this.transform.position;

        Vector3 tokenPos;
        for(int token=0; token < linesNumber; token++){
            tokenPos = new Vector3(pivotPosition.x, pivotPosition.y - (token)*PixelTools.PIXEL_SIZE, 0f);
            tokens[token] = Instantiate(tilePrefab, tokenPos, Quaternion.identity);
            tokens[token].transform.position = tokenPos;

            // Rows beyond the number of loaded sprites throw here and are skipped; they keep the
            // prefab's sprite and stay unparented.
            try{
                tokens[token].transform.GetComponent<SpriteRenderer>().sprite = tokenSprites[token];
                tokens[token].transform.parent = this.transform;
            } catch(System.IndexOutOfRangeException){

            }
            
        }
    }

    /// <summary>
    /// Reassigns sprites to the rows that CreateImage already made, so it relies on tokens having
    /// been filled first.
    /// </summary>
    public void ShowImage(){
        string resourceName = "ar_northern_light";
        tokenSprites = Resources.LoadAll<Sprite>(resourceName);

     for(int token=0; token < linesNumber; token++){
            try{
                tokens[token].transform.GetComponent<SpriteRenderer>().sprite = tokenSprites[token];
                tokens[token].transform.parent = this.transform;
            } catch(System.IndexOutOfRangeException){

            }
            
        }
    }



	
    void Update() {
        DoWobWob();
    }

    private void DoWobWob() {
        Vector3 pivotPosition = this.transform.position;
        Vector3 tokenPosition;
        GameObject token;
        float currentTime = Time.time;

        for (int i = 0; i < linesNumber; i++) {
       
            // The offset is wobWidth pixels × sin(t·wobSpeed + i); with wobWidth 2, a row whose
            // sine is 1 sits two pixels right of the pivot. Only x is recomputed, so each row
            // keeps its y.
            offset = (wobWidth * PixelTools.PIXEL_SIZE) * Mathf.Sin(currentTime * wobSpeed + i);

            token = tokens[i];

        
            tokenPosition = new Vector3(pivotPosition.x + offset, token.transform.position.y, token.transform.position.z);
            token.transform.position = tokenPosition;
        }
    }
}
