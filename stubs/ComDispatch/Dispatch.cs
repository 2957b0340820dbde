// Stand-in for the OPOS COM dispatch library that the OPOS bridge (MelraLin) imports: it
// passes each event the bridge raises on to the OPOS control object's dispatch object that
// SetDispatchObject received, by calling that object's method of the event (SOStatusUpdate,
// SOOutputComplete, SOError, SODirectIO) late-bound, as COM's IDispatch would.
using System.Reflection;

namespace ZEBRACOMDISPLib
{
    public interface IDispZebraOPOS
    {
        void SetDispatchObject(object dispatchObject);
        void InvokeSOStatusUpdate(int data);
        void InvokeSOOutputComplete(int outputId);
        void InvokeSOError(int resultCode, int resultCodeExtended, int errorLocus, ref int errorResponse);
        void InvokeSODirectIO(int eventNumber, ref int data, ref string text);
    }

    public class DispZebraOPOSClass : IDispZebraOPOS
    {
        object dispatchObject;

        public void SetDispatchObject(object dispatchObject)
        {
            this.dispatchObject = dispatchObject;
        }

        // Calls the dispatch object's method by name and returns the arguments as it left them.
        object[] Call(string method, params object[] args)
        {
            if (dispatchObject != null)
                dispatchObject.GetType().InvokeMember(method, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance,
                    null, dispatchObject, args);
            return args;
        }

        public void InvokeSOStatusUpdate(int data)
        {
            Call("SOStatusUpdate", data);
        }

        public void InvokeSOOutputComplete(int outputId)
        {
            Call("SOOutputComplete", outputId);
        }

        public void InvokeSOError(int resultCode, int resultCodeExtended, int errorLocus, ref int errorResponse)
        {
            errorResponse = (int)Call("SOError", resultCode, resultCodeExtended, errorLocus, errorResponse)[3];
        }

        public void InvokeSODirectIO(int eventNumber, ref int data, ref string text)
        {
            object[] args = Call("SODirectIO", eventNumber, data, text);
            data = (int)args[1];
            text = (string)args[2];
        }
    }
}
