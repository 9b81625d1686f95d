using System.IO;

// Stand-in for the build's method interpreter. The real one runs method bodies kept in a code
// resource that is not in the project; they are not restored here. This one runs nothing: Execute
// and Invoke return at once, Evaluate and InvokeWithResult return null.
internal sealed class OpcodeInterpreter
{
    public void Execute(Stream codeStream, string key, object[] args)
    {
    }

    public object Evaluate(Stream codeStream, string key, object[] args)
    {
        return null;
    }

    public void Invoke(Stream codeStream, string key, object[] args)
    {
        Execute(codeStream, key, args);
    }

    public object InvokeWithResult(Stream codeStream, string key, object[] args)
    {
        return Evaluate(codeStream, key, args);
    }
}

internal static class Invoker
{
    private static readonly OpcodeInterpreter interpreter = new OpcodeInterpreter();

    public static OpcodeInterpreter GetInterpreter()
    {
        return interpreter;
    }

    public static Stream GetCodeStream()
    {
        return Stream.Null;
    }

    public static OpcodeInterpreter GetInstance()
    {
        return GetInterpreter();
    }

    public static Stream GetContext()
    {
        return GetCodeStream();
    }
}
