using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class AdsTests : GameTest
{
    /// <summary>A store that takes the payment: only tests hand it to the Purchaser.</summary>
    class PaidStore : IStoreController, IExtensionProvider
    {
        public T GetExtension<T>() where T : IStoreExtension { return default(T); }

        public IStoreListener Listener;
        public ProductCollection products { get; } = new ProductCollection();

        public void InitiatePurchase(Product _Product)
        {
            Listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = _Product });
        }
    }

    [Fact]
    public void J10_BillingRefusesSoAnUnpaidPlayerKeepsAds()
    {
        StartIn("Main");
        Assert.Contains("Banner shown", Output());
        Do("click Settings", "click RemoveAds");
        Assert.Contains("OnPurchaseFailed", Output());
        Assert.Equal(0, (int)Progress.IsRemoveAds);
        Assert.True(Named("RemoveAds").GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void J10_APaidPurchaseRemovesAdsAndRewardsRunAtOnce()
    {
        StartIn("Main");
        Purchaser _Purchaser = Find<Purchaser>();
        var _Store = new PaidStore { Listener = _Purchaser };
        _Store.products.all.Add(new Product { definition = new ProductDefinition { id = "rabbit_remove_ads" } });
        _Purchaser.OnInitialized(_Store, _Store);
        try
        {
            Do("click Settings", "click RemoveAds");
            Assert.Contains("Banner destroyed", Output());
            Assert.Equal(1, (int)Progress.IsRemoveAds);
            Do("click CloseSettings", "click Settings");
            Assert.False(Named("RemoveAds").GetComponent<UnityEngine.UI.Button>().interactable);
            Do("click CloseSettings", "click Auto");
            Assert.True(Find<GamePlay>().IsAuto);
            Assert.DoesNotContain("Rewarded video shown", Output());
        }
        finally
        {
            _Purchaser.OnInitialized(null, null);
        }
    }

    [Fact]
    public void J13_TheActionRunsAfterTheInterstitialCloses()
    {
        StartIn("Main");
        bool _Ran = false;
        Find<AdsControl>().ShowInterstitialAd(() => _Ran = true);
        Assert.Contains("Interstitial shown", Output());
        Assert.False(_Ran);
        Do("wait 0.8");
        Assert.True(_Ran);
        Find<AdmobManager>().TestShowInterstitialAds();
        Assert.Contains("Interstitial shown", Output());
    }
}
