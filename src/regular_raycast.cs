/*
 * Casts a ray straight down under the player every frame and reads the tag of the surface it hits.
 * It sets the grass and stones flags on player_movement, switches the dust particles by speed, and
 * tells camera_switch when the bike enters or leaves stones.
 */
using UnityEngine;

public class regular_raycast : MonoBehaviour {
    private RaycastHit hit;
    private Vector3 pos;
    private player_movement pm;

    public GameObject cam_handler;
    public GameObject grass_particle;
    public GameObject stone_particles;
    private camera_switch cw;

    void Start () {
        // Needs player_movement on the same object.
        pm = gameObject.GetComponent<player_movement>();
        cw = cam_handler.GetComponent<camera_switch>();
    }
	
	void Update () {
        // Starts 0.1 above the pivot, so the ray begins above the ground it stands on.
        pos = new Vector3(transform.position.x, transform.position.y + 0.1f, transform.position.z);
        // Only grass, stones and road tags change anything. A miss or any other tag leaves flags
        // and particles as they were.
        if(Physics.Raycast(pos, new Vector3(0,-1,0), out hit))
        {
            if(hit.transform.tag == "grass")
            {
                pm.at_grass = true;
                pm.at_stones = false;

                // Particles show only above speed 5.
                if(pm.current_speed > 5f)
                {
                    grass_particle.SetActive(true);
                }
                else
                {
                    grass_particle.SetActive(false);
                }
                if(stone_particles.activeInHierarchy)
                {
                    stone_particles.SetActive(false);
                }
                // previously_at_stones_or_not keeps the camera calls to real transitions. Grass
                // and road both count as leaving stones.
                if(cw.previously_at_stones_or_not())
                {
                    cw.exit_from_stones();
                }
            }

            else if(hit.transform.tag == "stones")
            {
                pm.at_stones = true;
                pm.at_grass = false;

                if(pm.current_speed > 5f)
                {
                    stone_particles.SetActive(true);
                }
                else
                {
                    stone_particles.SetActive(false);
                }
                if(grass_particle.activeInHierarchy)
                {
                    grass_particle.SetActive(false);
                }
                if(!cw.previously_at_stones_or_not())
                {
                    cw.at_stones();
                }
            }
            else if(hit.transform.tag == "road")
            {
                if(pm.at_stones || pm.at_grass)
                {
                    pm.at_grass = false;
                    pm.at_stones = false;
                }
                if(grass_particle.activeInHierarchy || stone_particles.activeInHierarchy)
                {
                    grass_particle.SetActive(false);
                    stone_particles.SetActive(false);
                }
                if(cw.previously_at_stones_or_not())
                {
                    cw.exit_from_stones();
                }
            }
        }
	}
}
