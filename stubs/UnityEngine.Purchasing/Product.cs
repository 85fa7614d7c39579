// Stand-in for Unity IAP (UnityEngine.Purchasing): products and their definitions.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
    public enum ProductType {
        NonConsumable = 1
    }

    public class ProductDefinition {
        public ProductDefinition(string id, ProductType type) {
            this.id = id;
            this.type = type;
        }

        public string id { get; }
        /// <summary>
        /// Always the id here; Unity IAP can map an id to other per-store ids.
        /// </summary>
        public string storeSpecificId => id;
        public ProductType type { get; }
    }

    public class Product {
        internal Product(ProductDefinition definition) {
            this.definition = definition;
        }

        public ProductDefinition definition { get; }
        /// <summary>
        /// Always true here; Unity IAP reports what the store returned.
        /// </summary>
        public bool availableToPurchase => true;
    }

    public class ProductCollection {
        readonly List<Product> all = new List<Product>();

        internal void Add(Product product) {
            all.Add(product);
        }

        /// <summary>The product with that id, or null.</summary>
        public Product WithID(string id) {
            return all.Find(p => p.definition.id == id);
        }
    }
}
