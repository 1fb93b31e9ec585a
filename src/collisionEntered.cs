public class collisionEntered {

    // The score of this run, counted by the car's collisions and shown on the HUD and the result panels.
    public static int currentLevelScore;
}
