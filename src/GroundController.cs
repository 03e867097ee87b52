/*
 * Keeps a row of randomly chosen room prefabs laid end to end along the z axis around this object.
 * As the object moves, it adds a room ahead and destroys rooms left behind. FixedUpdate calls
 * GenerateRoomIfRequired each step, which measures rooms by the z scale of their "floor" child and
 * passes the farthest end found to AddRoom.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Generates Infinite Roads on demand
/// </summary>
public class GroundController : MonoBehaviour {

   public GameObject[] availableRooms;
    public List<GameObject> currentRooms;
    private float screenWidthInPoints;

   private TerrainData tData;

    public Terrain terrain;

    void AddRoom(float farthestRoomEndX) {
    int randomRoomIndex = Random.Range(0, availableRooms.Length);
    GameObject room = (GameObject)Instantiate(availableRooms[randomRoomIndex]);
    
    float roomWidth = room.transform.FindChild("floor").localScale.z;

        // The new room starts where the farthest one ends: with farthestRoomEndX 30 and width 20,
        // the center is 40 and the room spans 30 to 50.
        float roomCenter = farthestRoomEndX + roomWidth * 0.5f;
        room.transform.position = new Vector3(0, 0, roomCenter);
        currentRooms.Add(room);
} 

    void GenerateRoomIfRequired() {
        List<GameObject> roomsToRemove = new List<GameObject>();
        bool addRooms = true;

        // Despite the X names, all positions here are read along z.
        float playerX = transform.position.z;
        float removeRoomX = playerX - screenWidthInPoints;
        float addRoomX = playerX + screenWidthInPoints;
        // With an empty list, or when every room ends below zero, the new room starts at z 0.
        float farthestRoomEndX = 0;

        foreach (var room in currentRooms) {
        float roomWidth = room.transform.FindChild("floor").localScale.z;
        float roomStartX = room.transform.position.z - (roomWidth * 0.5f);
        float roomEndX = roomStartX + roomWidth;

            if (roomStartX > addRoomX) {
                addRooms = false;
            }
            if (roomEndX < removeRoomX) {
                roomsToRemove.Add(room);
            }

            farthestRoomEndX = Mathf.Max(farthestRoomEndX, roomEndX); 

    }
        // Rooms are removed after the loop because the list cannot change while it is being
        // enumerated; at most one room is added per step.
        foreach (var room in roomsToRemove) {
           currentRooms.Remove(room);
            Destroy(room);
        }

        if (addRooms) {
            AddRoom(farthestRoomEndX);
        }
    }

    void Start() {
        float orthoHeight = 45f * Camera.main.orthographicSize;
        // This is the distance ahead and behind used for adding and removing rooms; for example,
        // orthographicSize 5 and aspect 1.5 give 45 × 5 × 1.5 = 337.5 units.
        screenWidthInPoints = orthoHeight * Camera.main.aspect;

      


    }

    void FixedUpdate() {
        GenerateRoomIfRequired();
    } 

}
