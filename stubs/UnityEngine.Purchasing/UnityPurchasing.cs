// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing stand-in that initialises at once and answers every purchase unpaid.
using System;

namespace UnityEngine.Purchasing {
    public static class UnityPurchasing {
        static Store store;

        /// <summary>Calls listener.OnInitialized at once (synchronously) with the builder's products, all available.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
            store = new Store(listener, builder.products);
            listener.OnInitialized(store, store);
        }

        /// <summary>
        /// Stand-in only, for tests: the store takes the payment for that product of the last Initialize and hands it
        /// to that listener's ProcessPurchase, as a paid purchase would. Nothing in the game or the host calls it.
        /// </summary>
        public static PurchaseProcessingResult PayForTest(string productId) {
            Product product = store.products.WithID(productId) ?? throw new ArgumentException("No product " + productId);
            return store.listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        /// <summary>The controller and its extensions: no payment is ever taken, and a restore finds nothing.</summary>
        class Store : IStoreController, IExtensionProvider, IAppleExtensions {
            public readonly IStoreListener listener;

            public Store(IStoreListener listener, ProductCollection products) {
                this.listener = listener;
                this.products = products;
            }

            public ProductCollection products { get; }

            public void InitiatePurchase(Product product) {
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
            }

            public T GetExtension<T>() where T : IStoreExtension {
                return (T)(object)this;
            }

            /// <summary>The restore succeeds and brings back no purchase (no ProcessPurchase follows).</summary>
            public void RestoreTransactions(Action<bool> callback) {
                callback(true);
            }
        }
    }
}
