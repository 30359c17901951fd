/*
 * Builds the road, the side barriers and the terrain as the driver advances. Start lays 4 terrain
 * tiles 100 apart and 8 road pieces with barrier pairs 20 apart. Each Update then adds at most one
 * barrier pair, one road piece and one terrain tile when the next free z comes within range of the
 * driver.
 */
using UnityEngine;

public class YolOlusturmaBesinciBolum : MonoBehaviour {
    public GameObject yol;
    public GameObject barrierSol;
    public GameObject barrierSag;
    public GameObject surucu;
    public GameObject terrain;
    private double konum;
    /// <summary>
    /// Next z for a road piece, and x the next z for a barrier pair; both advance in steps of 20. z
    /// is the next terrain z, in steps of 100.
    /// </summary>
    private int y;
    private int y1 = 10;
    private int x;
    private int z;
    void Start() {
        for(int i = 0 ; i < 4 ; i++){
            Instantiate(terrain,new Vector3(100,-10,z),Quaternion.identity);
            z = z + 100;
        }
        for (int m = 0; m < 8; m++) {
            Instantiate(barrierSol,new Vector3(90.0f ,1.12f,x), Quaternion.identity);
            Instantiate(yol, new Vector3(100.0f,0.06f, y), Quaternion.identity);
            Instantiate(barrierSag,new Vector3(110.0f ,1.12f,x), Quaternion.identity);
            y = y + 20;
            y1 = y1 + 20;
            x = x + 20;
        }
    }

    void Update() {
        konum = surucu.transform.position.z;
        // After Start, x is 160, so the first new barrier pair appears once the driver passes z 0;
        // this keeps about 160 units of barriers laid ahead.
        if(x-konum<160){
        Instantiate(barrierSol,new Vector3(90.0f ,1.12f,x), Quaternion.identity);
        Instantiate(barrierSag,new Vector3(110.0f ,1.12f,x), Quaternion.identity);
        x = x + 20;
        }
        // Terrain tiles are 100 long, so a longer lead of 240 is used. With z at 400 after Start,
        // the next tile spawns when the driver passes z 160.
        if(z-konum<240){
            Instantiate(terrain,new Vector3(100,-10,z),Quaternion.identity);
            z = z + 100;
        }
        if(y-konum<160){
            Instantiate(yol, new Vector3(100.0f,0.06f, y), Quaternion.identity);
            y = y + 20;
            y1 = y1 + 20;
        }
    }
}
