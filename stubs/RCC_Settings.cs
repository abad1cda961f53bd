// Stand-in for the car controller's settings asset (RCC_Settings): the steering choices that the
// car controller would read.
public class RCC_Settings {
	public static readonly RCC_Settings Instance = new RCC_Settings ();

	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}
