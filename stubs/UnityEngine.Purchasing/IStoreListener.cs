// Stand-in for Unity IAP (UnityEngine.Purchasing): the listener and store interfaces, the event arguments and the results.
using System;

namespace UnityEngine.Purchasing {
    public interface IStoreListener {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IStoreExtension {
    }

    public interface IAppleExtensions : IStoreExtension {
        void RestoreTransactions(Action<bool> callback);
    }

    public class PurchaseEventArgs {
        internal PurchaseEventArgs(Product purchasedProduct) {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    /// <summary>
    /// Only Complete here; Unity IAP also has Pending.
    /// </summary>
    public enum PurchaseProcessingResult {
        Complete = 0
    }

    /// <summary>
    /// Only PaymentDeclined here; Unity IAP has more, such as UserCancelled.
    /// </summary>
    public enum PurchaseFailureReason {
        PaymentDeclined
    }

    /// <summary>The stand-in never fails to initialise.</summary>
    public enum InitializationFailureReason {
    }
}
