/*
 * Checks GetDataUsingDataContract: a null argument throws, a default CompositeType gets Suffix
 * after "Hello ", and setting BoolValue to false leaves the suffix off.
 */
using CydaRel.WCFServices;
using System;
using Xunit;

public class Service1Tests
{
    [Fact]
    public void DataContractRules()
    {
        var service = new Service1();
        Assert.Throws<ArgumentNullException>(() => service.GetDataUsingDataContract(null));
        Assert.Equal("Hello Suffix", service.GetDataUsingDataContract(new CompositeType()).StringValue);
        Assert.Equal("Hello ", service.GetDataUsingDataContract(new CompositeType { BoolValue = false }).StringValue);
    }
}
