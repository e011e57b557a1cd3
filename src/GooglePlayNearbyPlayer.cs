/// <summary>
/// A player seen through Google Play Nearby: the endpoint that reaches it and the name it shows.
/// </summary>
public class GooglePlayNearbyPlayer {

	private string endpointId;
	private string name;

	public GooglePlayNearbyPlayer(string endpointId, string name) {
		this.endpointId = endpointId;
		this.name = name;
	}

	public string EndpointId {
		get { return endpointId; }
	}

	public string Name {
		get { return name; }
	}
}
