// Stand-in for Unity IAP (UnityEngine.Purchasing): the builder of the product list and the purchasing module.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public interface IPurchasingModule {
    }

    public class StandardPurchasingModule : IPurchasingModule {
        public static StandardPurchasingModule Instance() {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder {
        internal readonly ProductCollection products = new ProductCollection();

        /// <summary>
        /// The modules are ignored here; in Unity IAP they supply the stores the builder
        /// configures.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type) {
            products.Add(new Product(new ProductDefinition(id, type)));
            return this;
        }
    }
}
