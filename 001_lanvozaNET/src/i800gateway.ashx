<%-- Stand-in for the card gateway that Newindex/cs/i800j.cs calls (stubs/MakerServices/i800j.CardGateway.cs): the settings i800_getwayurl and i800_getwayurl2 point here --%>
<%@ WebHandler Language="C#" Class="lanvoza.NET.com.i800j.CardGateway" %>
