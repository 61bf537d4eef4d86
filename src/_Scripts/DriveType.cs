/// <summary>
/// Drive modes that pieces take from track codes such as fl or rr.
/// </summary>
public enum DriveType
{
	All, FrontLeft, FrontRight, RearLeft, RearRight, REARLEFT_, REARRIGHT_
}
