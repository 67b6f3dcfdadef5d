/*
 * Pins down VratDefaultMimeProPriponu: an extension matches with or without one leading dot and in
 * any case, an unknown one or one with two dots gives null, and empty or null input throws
 * ApplicationException.
 */
using System;
using Xunit;

namespace RalraVel.Tests
{
  public class MimeTypyTests
  {
    [Fact]
    public void DefaultMime_WithOrWithoutDot_AnyCase()
    {
      Assert.Equal("application/xml", MimeTypy.VratDefaultMimeProPriponu("xml"));
      Assert.Equal("application/vnd.ms-excel", MimeTypy.VratDefaultMimeProPriponu(".XLS"));
    }

    [Fact]
    public void Unknown_GivesNull_EmptyThrows()
    {
      Assert.Null(MimeTypy.VratDefaultMimeProPriponu("nic"));
      Assert.Null(MimeTypy.VratDefaultMimeProPriponu("..xml"));
      Assert.Throws<ApplicationException>(() => MimeTypy.VratDefaultMimeProPriponu(""));
      Assert.Throws<ApplicationException>(() => MimeTypy.VratDefaultMimeProPriponu(null));
    }
  }
}
