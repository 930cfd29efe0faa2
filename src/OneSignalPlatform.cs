using OneSignalPush.MiniJSON;
#if UNITY_5_0
using UnityEngine.SocialPlatforms;
using UnityEngine;
#endif

public interface OneSignalPlatform {
   void SetLogLevel(OneSignal.LOG_LEVEL logLevel, OneSignal.LOG_LEVEL visualLevel);
   void RegisterForPushNotifications();
   void SendTag(string tagName, string tagValue);
   void SendTags(System.Collections.Generic.IDictionary<string, string> tags);
   void GetTags();
   void DeleteTag(string key);
   void DeleteTags(System.Collections.Generic.IList<string> keys);
   void IdsAvailable();
   void SetSubscription(bool enable);
   void PostNotification(System.Collections.Generic.Dictionary<string, object> data);
   void SyncHashedEmail(string email);
   void PromptLocation();
}
