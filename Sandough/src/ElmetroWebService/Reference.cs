namespace Sandough.ElmetroWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ElmetroWebService.ISendService")]
    public interface ISendService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendSMS", ReplyAction="http://tempuri.org/ISendService/SendSMSResponse")]
        Sandough.ElmetroWebService.SendSMSResponse SendSMS(Sandough.ElmetroWebService.SendSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendSMS", ReplyAction="http://tempuri.org/ISendService/SendSMSResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.SendSMSResponse> SendSMSAsync(Sandough.ElmetroWebService.SendSMSRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetCredit", ReplyAction="http://tempuri.org/ISendService/GetCreditResponse")]
        decimal GetCredit(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetCredit", ReplyAction="http://tempuri.org/ISendService/GetCreditResponse")]
        System.Threading.Tasks.Task<decimal> GetCreditAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetDeilvery", ReplyAction="http://tempuri.org/ISendService/GetDeilveryResponse")]
        long GetDeilvery(string userName, string password, long recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetDeilvery", ReplyAction="http://tempuri.org/ISendService/GetDeilveryResponse")]
        System.Threading.Tasks.Task<long> GetDeilveryAsync(string userName, string password, long recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetDelivery", ReplyAction="http://tempuri.org/ISendService/GetDeliveryResponse")]
        long GetDelivery(string userName, string password, long recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetDelivery", ReplyAction="http://tempuri.org/ISendService/GetDeliveryResponse")]
        System.Threading.Tasks.Task<long> GetDeliveryAsync(string userName, string password, long recId);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetMessages", ReplyAction="http://tempuri.org/ISendService/GetMessagesResponse")]
        Sandough.ElmetroWebService.MessageInfo[] GetMessages(string userName, string password, int messageType, string[] fromNumbers, int index, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetMessages", ReplyAction="http://tempuri.org/ISendService/GetMessagesResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.MessageInfo[]> GetMessagesAsync(string userName, string password, int messageType, string[] fromNumbers, int index, int count);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetMessagesByDateRange", ReplyAction="http://tempuri.org/ISendService/GetMessagesByDateRangeResponse")]
        Sandough.ElmetroWebService.MessageInfo[] GetMessagesByDateRange(string userName, string password, int messageType, string[] fromNumbers, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetMessagesByDateRange", ReplyAction="http://tempuri.org/ISendService/GetMessagesByDateRangeResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.MessageInfo[]> GetMessagesByDateRangeAsync(string userName, string password, int messageType, string[] fromNumbers, System.DateTime fromDate, System.DateTime toDate);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetInboxCount", ReplyAction="http://tempuri.org/ISendService/GetInboxCountResponse")]
        int GetInboxCount(string userName, string password, bool isRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetInboxCount", ReplyAction="http://tempuri.org/ISendService/GetInboxCountResponse")]
        System.Threading.Tasks.Task<int> GetInboxCountAsync(string userName, string password, bool isRead);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendBatchSms", ReplyAction="http://tempuri.org/ISendService/SendBatchSmsResponse")]
        Sandough.ElmetroWebService.SendBatchSmsResponse SendBatchSms(Sandough.ElmetroWebService.SendBatchSmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendBatchSms", ReplyAction="http://tempuri.org/ISendService/SendBatchSmsResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.SendBatchSmsResponse> SendBatchSmsAsync(Sandough.ElmetroWebService.SendBatchSmsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetBatchDelivery", ReplyAction="http://tempuri.org/ISendService/GetBatchDeliveryResponse")]
        Sandough.ElmetroWebService.GetBatchDeliveryResponse GetBatchDelivery(Sandough.ElmetroWebService.GetBatchDeliveryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetBatchDelivery", ReplyAction="http://tempuri.org/ISendService/GetBatchDeliveryResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.GetBatchDeliveryResponse> GetBatchDeliveryAsync(Sandough.ElmetroWebService.GetBatchDeliveryRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetSenderNumbers", ReplyAction="http://tempuri.org/ISendService/GetSenderNumbersResponse")]
        string GetSenderNumbers(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetSenderNumbers", ReplyAction="http://tempuri.org/ISendService/GetSenderNumbersResponse")]
        System.Threading.Tasks.Task<string> GetSenderNumbersAsync(string userName, string password);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendSmsLikeToLike", ReplyAction="http://tempuri.org/ISendService/SendSmsLikeToLikeResponse")]
        Sandough.ElmetroWebService.SendSmsLikeToLikeResponse SendSmsLikeToLike(Sandough.ElmetroWebService.SendSmsLikeToLikeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/SendSmsLikeToLike", ReplyAction="http://tempuri.org/ISendService/SendSmsLikeToLikeResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.SendSmsLikeToLikeResponse> SendSmsLikeToLikeAsync(Sandough.ElmetroWebService.SendSmsLikeToLikeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetDeliveryLikeToLike", ReplyAction="http://tempuri.org/ISendService/GetDeliveryLikeToLikeResponse")]
        Sandough.ElmetroWebService.GetDeliveryLikeToLikeResponse GetDeliveryLikeToLike(Sandough.ElmetroWebService.GetDeliveryLikeToLikeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/GetDeliveryLikeToLike", ReplyAction="http://tempuri.org/ISendService/GetDeliveryLikeToLikeResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.GetDeliveryLikeToLikeResponse> GetDeliveryLikeToLikeAsync(Sandough.ElmetroWebService.GetDeliveryLikeToLikeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/ExtractTelecomBlacklistNumbers", ReplyAction="http://tempuri.org/ISendService/ExtractTelecomBlacklistNumbersResponse")]
        Sandough.ElmetroWebService.ExtractTelecomBlacklistNumbersResponse ExtractTelecomBlacklistNumbers(Sandough.ElmetroWebService.ExtractTelecomBlacklistNumbersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/ExtractTelecomBlacklistNumbers", ReplyAction="http://tempuri.org/ISendService/ExtractTelecomBlacklistNumbersResponse")]
        System.Threading.Tasks.Task<Sandough.ElmetroWebService.ExtractTelecomBlacklistNumbersResponse> ExtractTelecomBlacklistNumbersAsync(Sandough.ElmetroWebService.ExtractTelecomBlacklistNumbersRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/NumberIsInTelecomBlacklist", ReplyAction="http://tempuri.org/ISendService/NumberIsInTelecomBlacklistResponse")]
        int NumberIsInTelecomBlacklist(string userName, string password, string number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/NumberIsInTelecomBlacklist", ReplyAction="http://tempuri.org/ISendService/NumberIsInTelecomBlacklistResponse")]
        System.Threading.Tasks.Task<int> NumberIsInTelecomBlacklistAsync(string userName, string password, string number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/CheckSmsContent", ReplyAction="http://tempuri.org/ISendService/CheckSmsContentResponse")]
        int CheckSmsContent(string userName, string password, string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/CheckSmsContent", ReplyAction="http://tempuri.org/ISendService/CheckSmsContentResponse")]
        System.Threading.Tasks.Task<int> CheckSmsContentAsync(string userName, string password, string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/Dummy", ReplyAction="http://tempuri.org/ISendService/DummyResponse")]
        int Dummy(int number);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISendService/Dummy", ReplyAction="http://tempuri.org/ISendService/DummyResponse")]
        System.Threading.Tasks.Task<int> DummyAsync(int number);
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SMSDirectionType", Namespace="http://schemas.datacontract.org/2004/07/SMSPanel.Domain.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SMSDirectionType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        In = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Out = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Schedule = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Usance = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        birthday = 5,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SMSLang", Namespace="http://schemas.datacontract.org/2004/07/SMSPanel.Common.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SMSLang : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        FA = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        EN = 2,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SMSSendStatus", Namespace="http://schemas.datacontract.org/2004/07/SMSPanel.Domain.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SMSSendStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        BlockList = 3,
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="SMSStatus", Namespace="http://schemas.datacontract.org/2004/07/SMSPanel.Domain.Enums")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum SMSStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        None = -10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Pending = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Illegal = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sending = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotApproved = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Sent = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Canceled = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Error = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoCredit = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotSent = 9,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        WaitForSend = 10,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PendingDecCost = 11,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InQueue = 12,
    }
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageInfo")]
    public partial class MessageInfo {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSMS", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSMSRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSMSResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSMSResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendBatchSms", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendBatchSmsRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendBatchSmsResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendBatchSmsResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBatchDelivery", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBatchDeliveryRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetBatchDeliveryResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetBatchDeliveryResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSmsLikeToLike", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSmsLikeToLikeRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="SendSmsLikeToLikeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class SendSmsLikeToLikeResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeliveryLikeToLike", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDeliveryLikeToLikeRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="GetDeliveryLikeToLikeResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class GetDeliveryLikeToLikeResponse {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ExtractTelecomBlacklistNumbers", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ExtractTelecomBlacklistNumbersRequest {
    }

    [System.ServiceModel.MessageContractAttribute(WrapperName="ExtractTelecomBlacklistNumbersResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public partial class ExtractTelecomBlacklistNumbersResponse {
    }
}
