/*
 * Provides two sample WCF operations: one echoes an int in a formatted string, and one returns a
 * CompositeType after optionally appending to its text.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace CydaRel.WCFServices
{
    public class Service1 : IService1
    {
        public string GetData(int value)
        {
            // For a value of 5 the result is "You entered: 5".
            return string.Format("You entered: {0}", value);
        }

        public CompositeType GetDataUsingDataContract(CompositeType composite)
        {
            if (composite == null)
            {
                throw new ArgumentNullException("composite");
            }
            // The same instance is changed and returned. A default CompositeType (true, "Hello ")
            // comes back with "Hello Suffix".
            if (composite.BoolValue)
            {
                composite.StringValue += "Suffix";
            }
            return composite;
        }
    }
    [DataContract]
    public class CompositeType
    {
        bool boolValue = true;
        string stringValue = "Hello ";

        [DataMember]
        public bool BoolValue
        {
            get { return boolValue; }
            set { boolValue = value; }
        }

        [DataMember]
        public string StringValue
        {
            get { return stringValue; }
            set { stringValue = value; }
        }
    }
}
