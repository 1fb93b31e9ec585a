public class Rotation {

    // Set by GamePlayScript: true when the intro or a resume hands the car back, false while paused and once the run ends.
    public static bool stopsteer;
}
