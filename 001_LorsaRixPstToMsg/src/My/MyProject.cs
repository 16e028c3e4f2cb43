namespace LorsaRix.PstToMsg.My
{
    /// <summary>The Visual Basic "My" object: My.Computer for the program's code.</summary>
    internal static class MyProject
    {
        private static readonly MyComputer m_Computer = new MyComputer();

        internal static MyComputer Computer
        {
            get { return m_Computer; }
        }
    }
}
