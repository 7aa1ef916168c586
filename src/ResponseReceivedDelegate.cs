/*
 * Three delegate types returning MyDelegates: two take an XML string, one a step and abort flag.
 */
namespace AlvaVo
{
    public delegate MyDelegates ResponseReceivedDelegate(string xml);
    public delegate MyDelegates StepReceivedDelegate(int step, bool abort);
    public delegate MyDelegates StopServer(string xml);
}
