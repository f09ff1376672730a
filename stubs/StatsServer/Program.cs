// Stand-in of the stats backend that EZNetworkUtil reports to.
class Program { static void Main() { } }
